using UnityEngine;

public class wheel_rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 20 degrees per frame, so spin rate depends on frame rate, not on bike speed.
		transform.Rotate(-20f,0,0);
	}
}
