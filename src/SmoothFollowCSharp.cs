using UnityEngine;

/// <summary>
/// Camera follow: stays distance behind the target along its heading and height above it,
/// facing it while look_at is true.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {

	public Transform target;
	public float distance = 3;
	public float height = 0.5f;
	public bool look_at = true;

	void LateUpdate () {
		if(target == null)
			return;
		// Behind is against the target's heading about Y, so turning the target swings the camera
		// round it.
		float angle = target.eulerAngles.y * Mathf.Deg2Rad;
		transform.position = target.position + new Vector3(-Mathf.Sin(angle) * distance, height, -Mathf.Cos(angle) * distance);
		if(look_at)
			transform.LookAt(target);
	}
}
