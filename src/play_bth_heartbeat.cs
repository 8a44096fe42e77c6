/*
 * Pulses a UI Image's alpha between 0.25 and 1 by adding or subtracting change each frame and
 * reversing at either end; RGB is forced to white. The step is per frame, not per second, so the
 * pulse speed follows the frame rate.
 */
using UnityEngine;

public class play_bth_heartbeat : MonoBehaviour {
    float color;
    bool dec_alpha, inc_alpha;
    public float change;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        color = gameObject.GetComponent<UnityEngine.UI.Image>().color.a;
        if (color >= 1) {
            dec_alpha = true; inc_alpha = false;
        }
        else if (color <= 0.25f) {
            dec_alpha = false; inc_alpha = true;
        }
        if (dec_alpha) {
            color -= change;
        }
        else {
            color += change;
        }
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, color);
    }
}
