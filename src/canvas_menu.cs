/*
 * Runs the main menu canvas. Start shows only the main menu panel and restores the music and sound
 * choices from PlayerPrefs, where a stored 0 means on and 1 means off. The button handlers then
 * move through these panels: main menu, model selection (select_model), one of two bikes chosen
 * (heavy_selected or harlay_selected), and customize. While customizing, the biker_N and bike_*
 * methods use global_variable.player to decide which model's child renderer gets a texture. The
 * sound_source AudioSource plays a sound when Start runs, then gets the click clip two seconds
 * later for later button presses.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
 
public class canvas_menu : MonoBehaviour {
	public GameObject main_menu,model_Selection,customize_menu,loading;
	public GameObject quit_menu;
	/// <summary>
	/// Mirrors the stored "Music" key inverted: true when the stored value is 0, including when the
	/// key is missing.
	/// </summary>
	bool music;
	public GameObject music_on,music_off;
	public AudioSource music_source;
	bool sound;
	public GameObject sound_on,sound_off;
	public AudioSource sound_source;
	public AudioClip click;
	bool settings_open;
	public GameObject settings_pile,settings_gear_btn;
	public GameObject heavy,harlay;
	/// <summary>
	/// Both arrays are indexed directly, so each needs at least ten textures. biker is shared by
	/// both models, while bike uses indices 5 to 9 for heavy and 0 to 4 for harlay.
	/// </summary>
	public Texture[] bike,biker;
	void Start () 
	{
		main_menu.SetActive (true);
		model_Selection.SetActive (false);
		customize_menu.SetActive (false);
		loading.SetActive (false);
		quit_menu.SetActive (false);
		// Replaces any music_source set in the inspector with the AudioSource on the object named
		// "Main Camera". If that object is missing, Find returns null and the GetComponent call
		// fails.
		music_source = GameObject.Find ("Main Camera").GetComponent<AudioSource>();
		// The default of 0 means a first run, with no saved key, starts with sound on.
		if (PlayerPrefs.GetInt ("Sound",0) == 0) 
		{
			sound = true;
		}
		else
		{
			sound = false;
		}
		init_sound ();//this must have called after the setting of sound bool.. for init_sound func uses that bool true/false
		if (PlayerPrefs.GetInt ("Music",0) == 0) 
		{
			music = true;
		} 
		else 
		{
			music = false;
		}
		init_music ();
		settings_open = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		// The quit dialog hides main_menu, so pressing Escape again while the dialog is open does
		// nothing.
		if (Input.GetKeyUp (KeyCode.Escape) && main_menu.activeInHierarchy) 
		{
			quit_menu_dialogue ();
		}
	}
	void init_music()
	{
		// Only brings the icons and playback in line with the flag; it writes nothing to
		// PlayerPrefs.
		if (music) 
		{
			music_on.SetActive (true);
			music_off.SetActive (false);
			music_source.Play();
		}
		else
		{
			music_on.SetActive (false);
			music_off.SetActive (true);
		}
	}
	public void music_func()
	{
		// Flips the flag and saves the new state in the inverted form, e.g. turning music off
		// stores 1.
		if (music) 
		{
			music_on.SetActive (false);
			music_off.SetActive (true);
			music = false;
			music_source.Stop();
			PlayerPrefs.SetInt("Music",1);
		}
		else
		{
			music_on.SetActive (true);
			music_off.SetActive (false);
			music = true;
			music_source.Play();
			PlayerPrefs.SetInt("Music",0);
			
		}
	}
	void init_sound()
	{
		if (sound) 
		{
			sound_on.SetActive (true);
			sound_off.SetActive (false);
			// Plays whatever clip the source holds at startup, because the click clip is only
			// assigned later by get_click_sound.
			sound_source.Play();
		}
		else
		{
			sound_on.SetActive (false);
			sound_off.SetActive (true);
		}
		// Scheduled whether sound is on or off. Presses within the first two seconds therefore
		// replay the startup clip rather than the click.
		Invoke("get_click_sound" , 2);
	}
	void get_click_sound()
	{
		sound_source.clip = click;
	}
	public void sound_func()
	{
		// Unlike init_sound, also writes global_variable.sound so other scripts can see the
		// choice. Only turning sound on plays feedback.
		if (sound) 
		{
			sound_on.SetActive (false);
			sound_off.SetActive (true);
			sound = false;
			global_variable.sound = false;
			PlayerPrefs.SetInt("Sound",1);
		}
		else
		{
			sound_on.SetActive (true);
			sound_off.SetActive (false);
			sound = true;
			global_variable.sound = true;
			sound_source.Play();
			PlayerPrefs.SetInt("Sound",0);
		}
	}
	public void settings_func()
	{
		// Opening plays the settings_pile clip forward from its start, and closing plays the same
		// clip backward from its end (normalizedTime 1, speed -1). The gear's rotate_settings_btn
		// is switched off while the pile is open and back on when it closes.
		if (!settings_open) 
		{
			if (sound) 
			{
				sound_source.Play ();
			}
			settings_open = true;
			settings_pile.animation ["settings_pile"].normalizedTime = 0f;
			settings_pile.animation ["settings_pile"].speed = 1f;
			settings_pile.animation.Play ("settings_pile");
			settings_gear_btn.GetComponent<rotate_settings_btn>().enabled  = false;
		} 
		else 
		{
			if (sound) 
			{
				sound_source.Play ();
			}
			settings_open = false;
			settings_pile.animation ["settings_pile"].normalizedTime = 1f;
			settings_pile.animation ["settings_pile"].speed = -1f;
			settings_pile.animation.Play ("settings_pile");
			settings_gear_btn.GetComponent<rotate_settings_btn>().enabled  = true;
		}
	}
	public void select_model()
	{
		// Deactivating both bikes before reactivating them makes their components receive
		// OnDisable and then OnEnable in the same call.
		heavy.SetActive (false);
		harlay.SetActive (false);
		main_menu.SetActive (false);
		model_Selection.SetActive (true);
		heavy.SetActive (true);
		harlay.SetActive (true);
		// Places the bikes side by side, mirrored at x = -0.45 and x = 0.45. Heavy switches from
		// touch rotation to bike_rotate, and harlay's touch_rotate is left unchanged.
		heavy.transform.position = new Vector3 (-0.45f, 0.75f, -621f);
		harlay.transform.position = new Vector3 (0.45f, 0.75f, -621f);
		heavy.GetComponent<touch_rotate>().enabled = false;
		heavy.GetComponent<bike_rotate>().enabled = true;
		harlay.GetComponent<bike_rotate>().enabled = true;
	}
	public void back_to_main_menu()
	{
		// Only heavy is shown again. It returns to its single-model spot at x = 0.1, z = -621.2
		// with zero rotation and touch rotation back on.
		heavy.SetActive (false);
		harlay.SetActive (false);
		heavy.SetActive (true);
		heavy.transform.position = new Vector3 (0.1f, 0.75f, -621.2f);
		heavy.transform.eulerAngles = Vector3.zero;
		heavy.GetComponent<bike_rotate>().enabled = false;
		heavy.GetComponent<touch_rotate>().enabled = true;
		model_Selection.SetActive (false);
		main_menu.SetActive (true);
	}
	public void heavy_selected()
	{
		harlay.SetActive (false);
		// true stands for the heavy model and false for harlay. Every texture method below
		// branches on this value.
		global_variable.player = true;
		customize_your_bike ();
	}
	public void harlay_selected()
	{
		heavy.SetActive (false);
		global_variable.player = false;
		customize_your_bike ();
	}
	void customize_your_bike()
	{
		model_Selection.SetActive (false);
		customize_menu.SetActive (true);
	}
	public void biker_1()
	{
		// GameObject.Find with a slash path searches for the named child under the model's root
		// name, and only finds active objects. Texture index = method number minus one, e.g.
		// biker_1 uses biker[0].
		if(global_variable.player)
		GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [0];
		else
		GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [0];
	}
	public void biker_2()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [1];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [1];
	}
	public void biker_3()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [2];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [2];
	}
	public void biker_4()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [3];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [3];
	}
	public void biker_5()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [4];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [4];
	}
	public void biker_6()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [5];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [5];
	}
	public void biker_7()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [6];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [6];
	}
	public void biker_8()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [7];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [7];
	}
	public void biker_9()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [8];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [8];
	}
	public void biker_10()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = biker [9];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = biker [9];
	}
	public void bike_blue()
	{
		// The same color maps to different slots per model, e.g. blue is bike[8] on heavy and
		// bike[0] on harlay.
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").renderer.material.mainTexture = bike [8];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").renderer.material.mainTexture = bike [0];
	}
	public void bike_yellow()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").renderer.material.mainTexture = bike [6];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").renderer.material.mainTexture = bike [1];
	}
	public void bike_red()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").renderer.material.mainTexture = bike [5];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").renderer.material.mainTexture = bike [2];
	}
	public void bike_black()
	{
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").renderer.material.mainTexture = bike [7];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").renderer.material.mainTexture = bike [3];
	}
	public void bike_orange()
	{
		// Always targets the harlay model, whatever global_variable.player holds.
		GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").renderer.material.mainTexture = bike [4];
	}
	public void bike_grey()
	{
		// Always targets the heavy model, whatever global_variable.player holds.
		GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").renderer.material.mainTexture = bike [9];
	}
	void quit_menu_dialogue()
	{
		main_menu.SetActive (false);
		quit_menu.SetActive (true);
		// Hides heavy along with the main menu. quit_no shows both again, but leaves harlay
		// untouched.
		heavy.SetActive (false);
	}
	public void quit_yes()
	{
		Application.Quit ();
	}
	public void quit_no()
	{
		quit_menu.SetActive (false);
		main_menu.SetActive (true);
		heavy.SetActive (true);
	}
	//for do nothing
	public void share()
	{
		// Only plays the current sound_source clip when sound is on.
		if (sound) 
		{
				sound_source.Play ();
		}
	}
	//for do nothing
	public void more()
	{
		if (sound) 
		{
				sound_source.Play ();
		}
	}
	//for do nothing
	public void rate_us()
	{
		if (sound) 
		{
				sound_source.Play ();
		}
	}
}
