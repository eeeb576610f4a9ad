/*
 * Publishes the awakened instance statically and holds the scene's second camera.
 */
using UnityEngine;

public class Cameras : MonoBehaviour
{
	public static Cameras Instance;
	public SecondCamera SecondCamera;

	private void Awake ()
	{
		Instance = this;
	}
}
