/*
 * Runs the main menu. It reads the Sound and Music preferences, where 0 or a missing key means on
 * and 1 means off, and sets the toggle icons and audio sources to match. On the first Update after
 * each activation it schedules the intro: panel slide-in, portal, the tall guy's stop animation
 * and the shadow. The share panel and the sound/music panel take turns, because closing either one
 * invokes the opening of the other after its clip length. Leaving for model selection or the quit
 * dialog clears initalizer, so the intro plays again on return.
 */
using UnityEngine;

public class main_menu_cat : MonoBehaviour {
    public GameObject model_selection;
    public GameObject quit_menu;
    public GameObject heavy_bike;
    public GameObject parent;
    public GameObject portal;
    bool music;
    public GameObject music_on;
    public GameObject music_off;
    public AudioSource music_source;
    bool sound;
    public GameObject sound_on;
    public GameObject sound_off;
    public AudioSource sound_source;
    public AudioClip click;
    public GameObject share_more_panel;
    public GameObject sound_music_panel;
    bool share_more_panel_flag;
    bool music_sound_panel_flag;
    float sound_panel_timer;
    bool sound_panel_timer_flag;
    public GameObject biker_shadow;
    /// <summary>
    /// Cleared by select_model and quit_menu_dialogue so that initialize runs again the next time
    /// this object is active; Start runs only once per component.
    /// </summary>
    public bool initalizer;
    // Use this for initialization
    public void Start() {

        // Stored 0 means on, so a first launch with no key has sound on.
        if (PlayerPrefs.GetInt("Sound", 0) == 0) sound = true;
        else sound = false;
        init_sound();

        if (PlayerPrefs.GetInt("Music", 0) == 0) music = true;
        else music = false;
        init_music();
    }

    void Update() {
        if (!initalizer) {
            initalizer = true;
            initialize();
        }
        if (Input.GetKeyUp(KeyCode.Escape)) {
            quit_menu_dialogue();
        }
        // Counts seconds while the sound/music panel is open. After 6 seconds it calls
        // music_sound_panel_show_func while that panel's flag is set, which hides the panel and
        // schedules the share panel. The toggles reset the timer, so the 6 seconds count from the
        // last toggle.
        if (sound_panel_timer_flag) {
            if (sound_panel_timer < 6) {
                sound_panel_timer += 1 * Time.deltaTime;
            }
            else {
                sound_panel_timer_flag = false;
                sound_panel_timer = 0;
                music_sound_panel_show_func();
            }
        }
    }
    void initialize() {
        Invoke("share_more_panel_func", 2.5f);
        Invoke("show_portal", 2.5f);
        // stop_run starts 0.75 seconds before the intro clip ends.
        Invoke("tall_guy_idel", heavy_bike.animation["tall_guy_anim_at_start"].length - 0.75f);
        // Faces the bike to 145 degrees, the same angle model_selection.back_to_main_menu
        // restores.
        heavy_bike.transform.eulerAngles = new Vector3(0, 145f, 0);
        share_more_panel_flag = music_sound_panel_flag = sound_panel_timer_flag = false;
        biker_shadow.SetActive(false);
    }
    void tall_guy_idel() {
        // Skips the animation if the menu was left in the meantime; shadow makes the same check
        // when it runs.
        if (gameObject.activeInHierarchy) {
            heavy_bike.transform.FindChild("Tallguy_menu").animation.Play("stop_run");
        }
        Invoke("shadow", heavy_bike.transform.FindChild("Tallguy_menu").animation["stop_run"].length);
    }
    void shadow() {
        if (gameObject.activeInHierarchy) {
            biker_shadow.SetActive(true);
        }
    }
    void init_music() {
        if (music) {
            music_on.SetActive(true);
            music_off.SetActive(false);
            music_source.PlayDelayed(1);
        }
        else {
            music_on.SetActive(false);
            music_off.SetActive(true);
        }


    }
    /// <summary>
    /// Flips the music state and stores 1 for off and 0 for on, as Start reads it.
    /// </summary>
    public void music_func() {
        if (music) {
            sound_panel_timer = 0;
            music_on.SetActive(false);
            music_off.SetActive(true);
            music = false;
            music_source.Stop();
            PlayerPrefs.SetInt("Music", 1);
        }
        else {
            sound_panel_timer = 0;
            music_on.SetActive(true);
            music_off.SetActive(false);
            music = true;
            music_source.Play();
            PlayerPrefs.SetInt("Music", 0);
        }
    }
    void init_sound() {
        if (sound) {
            sound_on.SetActive(true);
            sound_off.SetActive(false);
            // This plays whatever clip the source holds at launch; after 2 seconds get_click_sound
            // makes the click the clip used for every button sound.
            sound_source.Play();
            global_variable.sound = true;
        }
        else {
            sound_on.SetActive(false);
            sound_off.SetActive(true);
            global_variable.sound = false;
        }
        Invoke("get_click_sound", 2);
    }
    void get_click_sound() {
        sound_source.clip = click;
    }
    public void sound_func() {
        if (sound) {
            sound_panel_timer = 0;
            sound_on.SetActive(false);
            sound_off.SetActive(true);
            sound = false;
            // global_variable.sound is what model_selection and quit_cat check before playing
            // their clicks.
            global_variable.sound = false;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else {
            sound_panel_timer = 0;
            sound_on.SetActive(true);
            sound_off.SetActive(false);
            sound = true;
            global_variable.sound = true;
            // Plays the click as feedback only when sound is turned on.
            sound_source.Play();
            PlayerPrefs.SetInt("Sound", 0);
        }
    }
    void show_portal() {
        portal.SetActive(true);
    }
    /// <summary>
    /// Closes whichever panel is showing, and the other opens once the closing clip has finished.
    /// </summary>
    public void at_settings_btn() {
        if (sound) sound_source.Play();
        if (share_more_panel.activeInHierarchy) {
            share_more_panel_func();
        }
        else {
            music_sound_panel_show_func();
        }
    }

    /// <summary>
    /// share_more_panel_flag is true while the panel is shown. It appears by playing its clip
    /// backward from the end (normalizedTime 1, speed -1) and hides by playing forward from 0.
    /// </summary>
    void share_more_panel_func() {
        if (!share_more_panel_flag) {
            share_more_panel_flag = true;
            sound_music_panel.SetActive(false);
            share_more_panel.SetActive(true);
            share_more_panel.animation["share_more_panel"].normalizedTime = 1f;
            share_more_panel.animation["share_more_panel"].speed = -1f;
            share_more_panel.animation.Play("share_more_panel");
        }
        else {
            share_more_panel_flag = false;
            share_more_panel.animation["share_more_panel"].normalizedTime = 0f;
            share_more_panel.animation["share_more_panel"].speed = 1f;
            share_more_panel.animation.Play("share_more_panel");
            Invoke("music_sound_panel_show_func", share_more_panel.animation["share_more_panel"].length);
        }
    }
    /// <summary>
    /// The reverse of the share panel: show_sound_btn plays forward to show and backward to hide,
    /// and only showing starts the 6-second auto-close timer.
    /// </summary>
    void music_sound_panel_show_func() {
        if (!music_sound_panel_flag) {
            sound_panel_timer_flag = true;
            music_sound_panel_flag = true;
            share_more_panel.SetActive(false);
            sound_music_panel.SetActive(true);
            sound_music_panel.animation["show_sound_btn"].normalizedTime = 0f;
            sound_music_panel.animation["show_sound_btn"].speed = 1f;
            sound_music_panel.animation.Play("show_sound_btn");
        }
        else {
            sound_panel_timer_flag = false;
            sound_panel_timer = 0f;
            music_sound_panel_flag = false;
            sound_music_panel.animation["show_sound_btn"].normalizedTime = 1f;
            sound_music_panel.animation["show_sound_btn"].speed = -1f;
            sound_music_panel.animation.Play("show_sound_btn");
            Invoke("share_more_panel_func", sound_music_panel.animation["show_sound_btn"].length);
        }
    }
    public void select_model() {
        if (sound) sound_source.Play();
        initalizer = false;
        heavy_bike.SetActive(false);
        sound_music_panel.SetActive(false);
        share_more_panel.SetActive(false);
        this.gameObject.SetActive(false);
        model_selection.SetActive(true);
        // Clearing the flag makes model_selection run its initialize on its next Update.
        model_selection.GetComponent<model_selection>().initializer_flag = false;
    }
    /// <summary>
    /// share, more and rate_us each play the click if sound is on and pass the same title and link
    /// to SocialNetworks.ShareURL.
    /// </summary>
    public void share() {
        if (sound) sound_source.Play();
        SocialNetworks.ShareURL("Bike Stunt Fight", "https://play.google.com/store/apps/details?id=com.ixritro.bike.stunt.fight");
    }
    public void more() {
        if (sound) sound_source.Play();
        SocialNetworks.ShareURL("Bike Stunt Fight", "https://play.google.com/store/apps/details?id=com.ixritro.bike.stunt.fight");
    }
    public void rate_us() {
        if (sound) sound_source.Play();
        SocialNetworks.ShareURL("Bike Stunt Fight", "https://play.google.com/store/apps/details?id=com.ixritro.bike.stunt.fight");
    }
    /// <summary>
    /// Reached by releasing Escape. quit_cat.quit_no reactivates this object and heavy_bike, and
    /// because initalizer is cleared here, the intro runs again.
    /// </summary>
    void quit_menu_dialogue() {
        if (sound) sound_source.Play();
        sound_music_panel.SetActive(false);
        share_more_panel.SetActive(false);
        this.gameObject.SetActive(false);
        quit_menu.SetActive(true);
        heavy_bike.SetActive(false);
        initalizer = false;
    }
}
