/*
 * Publishes the awakened first camera statically; Reset levels its pivot and zeroes the rotation
 * amounts kept in Game.
 */
using UnityEngine;

public class FirstCamera : MonoBehaviour
{
	public static FirstCamera Instance;
	public Camera Camera;

	private void Awake ()
	{
		Instance = this;
	}

	public void Reset ()
	{
		transform.localRotation = Quaternion.identity;
		Game.Instance.CurrentRotAmtX = 0f;
		Game.Instance.CurrentRotAmtY = 0f;
	}
}
