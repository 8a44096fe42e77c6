using UnityEngine;

public class rotate_settings_btn : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Spins 50 degrees per second clockwise about Z, independent of frame rate.
        transform.Rotate(0, 0, -50 * Time.deltaTime);
    }
}
