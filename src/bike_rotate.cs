using UnityEngine;

/// <summary>
/// Turns the menu bike slowly about Y while enabled.
/// </summary>
public class bike_rotate : MonoBehaviour {

	public float speed = 20;

	// Update is called once per frame
	void Update () {
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
