using UnityEngine;

/// <summary>
/// Switches the in-game canvas between play, pause and death panels and saves score when leaving
/// the level.
/// </summary>
public class play_mode_canvas : MonoBehaviour {
    public GameObject start_mode;
    public GameObject play_mode;
    public GameObject pause_mode;
    public GameObject death_mode;
    public GameObject score;
    float scale_before_pause = 1;
    // Use this for initialization
    void Start() {
        play_mode.SetActive(true);
        start_mode.SetActive(false);
        pause_mode.SetActive(false);
        death_mode.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        // Escape is ignored on the death screen so it cannot resume a finished run.
        if (Input.GetKeyDown(KeyCode.Escape) && (!death_mode.activeInHierarchy)) {
            pause_resume();
        }
    }
    public void pause_resume() {
        // The pause panel is the pause state; a slow motion, such as the 0.4 during shooting, pauses
        // too and goes on at its own time scale on resume.
        if (!pause_mode.activeInHierarchy) {
            AdsManager.SharedObject().ShowBanner();
            AdsManager.SharedObject().ShowUnityADS();
            scale_before_pause = Time.timeScale;
            Time.timeScale = 0;
            AudioListener.volume = 0;
            play_mode.SetActive(false);
            pause_mode.SetActive(true);
        }
        else {
            play_mode.SetActive(true);
            pause_mode.SetActive(false);
            Time.timeScale = scale_before_pause;
            // Volume is only restored when sound is enabled, so a muted player stays muted.
            if (global_variable.sound) { AudioListener.volume = 1; }
            AdsManager.SharedObject().HideBanner();
        }
    }
    public void reset() {
        AdsManager.SharedObject().HideBanner();
        Time.timeScale = 1;
        // Adds this run's score to the saved total before the level reloads.
        PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score", 0) + score.GetComponent<calculate_score>().score));
        if (global_variable.sound) { AudioListener.volume = 1; }
        Application.LoadLevel("level_" + global_variable.level);
    }
    public void at_death_of_player() {
        Time.timeScale = 0;
        AudioListener.volume = 0;
        play_mode.SetActive(false);
        pause_mode.SetActive(false);
        death_mode.SetActive(true);
        AdsManager.SharedObject().ShowBanner();
        AdsManager.SharedObject().ShowUnityADS();
    }
    public void hide_play_mode() {
        play_mode.SetActive(false);
    }
    public void move_to_menu() {
        PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score", 0) + score.GetComponent<calculate_score>().score));
        Application.LoadLevel("menu");
        // Time scale and volume are reset because a paused or dead game leaves them at 0.
        Time.timeScale = 1;
        if (global_variable.sound) { AudioListener.volume = 1; }
        AdsManager.SharedObject().HideBanner();
    }
}
