/*
 * Shows the two bikes side by side so the player can pick one. initialize runs on the first Update
 * after each activation, because main_menu_cat and every exit path here clear initializer_flag. A
 * pick stores the choice in global_variable.player, true for heavy and false for harlay. It sets
 * is_player_selection_change when the pick differs from the stored one, then opens customize_cat.
 */
using UnityEngine;

public class model_selection : MonoBehaviour {
    public GameObject main_menu;
    public GameObject customize_cat;
    public bool initializer_flag;
    public GameObject heavy;
    public GameObject harlay;
    public AudioSource sound_source;
    public GameObject main_menu_shadow;
    public GameObject biker_shadow;
    public GameObject next_shadow;
    // Use this for initialization
    void Start() {
        initializer_flag = false;
    }

    // Update is called once per frame
    void Update() {
        if (!initializer_flag) {
            initializer_flag = true;
            initialize();
        }

        if (Input.GetKeyUp(KeyCode.Escape)) {
            back_to_main_menu();
        }
    }
    void initialize() {
        heavy.SetActive(true);
        harlay.SetActive(true);
        // Stops heavy's Animation component while it stands here; back_to_main_menu turns it on
        // again.
        heavy.GetComponent<Animation>().enabled = false;
        heavy.transform.FindChild("Tallguy_menu").animation.Play("start");
        heavy.transform.eulerAngles = Vector3.zero;
        harlay.transform.eulerAngles = Vector3.zero;
        // Both bikes share height and depth and sit about 0.64 units on either side of x = 0.
        heavy.transform.position = new Vector3(-0.65f, 0.75f, -620.8f);
        harlay.transform.position = new Vector3(0.63f, 0.75f, -620.8f);
        heavy.GetComponent<bike_rotate>().enabled = true;
        harlay.GetComponent<bike_rotate>().enabled = true;
        main_menu_shadow.SetActive(false);
        biker_shadow.SetActive(false);
        next_shadow.SetActive(true);
        AdsManager.SharedObject().HideBanner();
    }
    public void back_to_main_menu() {
        if (global_variable.sound) {
            sound_source.Play();
        }
        heavy.SetActive(false);
        harlay.SetActive(false);
        // Only heavy returns for the main menu, turned to 145 degrees to match
        // main_menu_cat.initialize; bike_rotate is switched off on heavy alone.
        heavy.SetActive(true);
        heavy.GetComponent<Animation>().enabled = true;
        heavy.transform.eulerAngles = new Vector3(0f, 145f, 0);
        heavy.GetComponent<bike_rotate>().enabled = false;
        this.gameObject.SetActive(false);
        main_menu.SetActive(true);
        main_menu_shadow.SetActive(true);
        next_shadow.SetActive(false);
        initializer_flag = false;
        AdsManager.SharedObject().ShowBanner();
    }

    public void heavy_selected() {
        if (global_variable.sound) {
            sound_source.Play();
        }
        heavy.SetActive(false);
        harlay.SetActive(false);
        // Example: if global_variable.player is already true, picking heavy again leaves
        // is_player_selection_change false; picking harlay in that case sets it true.
        if (global_variable.player) {
            global_variable.is_player_selection_change = false;
        }
        else {
            global_variable.is_player_selection_change = true;
        }
        global_variable.player = true;
        this.gameObject.SetActive(false);
        customize_cat.SetActive(true);
        initializer_flag = false;
        AdsManager.SharedObject().ShowBanner();
    }

    public void harlay_selected() {
        if (global_variable.sound) {
            sound_source.Play();
        }
        heavy.SetActive(false);
        harlay.SetActive(false);
        if (!global_variable.player) {
            global_variable.is_player_selection_change = false;
        }
        else {
            global_variable.is_player_selection_change = true;
        }
        global_variable.player = false;
        this.gameObject.SetActive(false);
        customize_cat.SetActive(true);
        initializer_flag = false;
        AdsManager.SharedObject().ShowBanner();
    }
}
