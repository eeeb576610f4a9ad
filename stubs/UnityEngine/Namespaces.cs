// Stand-in for the Unity engine: namespaces that Roseistry's files name in a using directive and take nothing from.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.SocialPlatforms
{
}
