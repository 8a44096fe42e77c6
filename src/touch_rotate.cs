using UnityEngine;

/// <summary>
/// Turns the object about Y as the first finger drags horizontally, 0.35 degrees per pixel.
/// </summary>
public class touch_rotate : MonoBehaviour {
    float speed;
    // Use this for initialization
    void Start() {
        speed = 0.35f;
    }

    // Update is called once per frame
    void Update() {

        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                float touch_x = Input.GetTouch(0).deltaPosition.x;
                // Negated so the model turns with the drag direction.
                transform.eulerAngles += new Vector3(0, -touch_x * speed, 0);
            }
        }
    }
}
