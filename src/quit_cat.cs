/*
 * The quit confirmation dialog. quit_yes plays the click if sound is on and quits the application.
 * quit_no, or releasing Escape, hides the dialog and restores the main menu and heavy bike, and
 * main_menu_cat then replays its intro.
 */
using UnityEngine;

public class quit_cat : MonoBehaviour {
    public GameObject main_menu;
    public GameObject heavy_bike;
    public AudioSource sound_source;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            quit_no();
        }
    }
    public void quit_yes() {
        if (global_variable.sound) {
            sound_source.Play();
        }
        Application.Quit();
    }
    public void quit_no() {
        if (global_variable.sound) {
            sound_source.Play();
        }
        this.gameObject.SetActive(false);
        main_menu.SetActive(true);
        heavy_bike.SetActive(true);
    }
}
