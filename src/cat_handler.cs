/*
 * Sets up the menu scene's panels and ads when the scene starts. First it hides every ad type and
 * schedules the banner to show two seconds later. If the static second_time flag is false, it
 * opens on the main menu; if true, it goes straight to level selection with the chosen bike. In
 * that second case it reapplies the bike and biker textures stored in global_variable, using the
 * same child paths that canvas_menu uses. Update keeps the device screen from sleeping.
 */
using UnityEngine;

public class cat_handler : MonoBehaviour {
	public GameObject main_menu,model_Selection,customize_menu,level_selection,loading;
	public GameObject quit_menu,heavy_bike,harlay_bike;
	/// <summary>
	/// Static, so its value lasts across scene loads within one run. Nothing in this class sets it.
	/// </summary>
	public static bool second_time;
	// Use this for initialization
	void Start () {
		AdsManager.SharedObject().HideBanner ();
		AdsManager.SharedObject().HideAdmobInterstitial();
		AdsManager.SharedObject().HideHeyzapInterstitial();
		Invoke("Show_banner", 2);
		if (!second_time) 
		{
			Invoke ("show_admob", 2);
			main_menu.SetActive (true);
			model_Selection.SetActive (false);
			customize_menu.SetActive (false);
			level_selection.SetActive (false);
			loading.SetActive (false);
			quit_menu.SetActive (false);
		} else 
		{
			// Sets the global listener volume back to full (1) when skipping to level selection.
			AudioListener.volume = 1;
			// Calls main_menu_cat's Start directly, before the next line deactivates main_menu.
			main_menu.GetComponent<main_menu_cat>().Start();
			main_menu.SetActive (false);
			model_Selection.SetActive (false);
			customize_menu.SetActive (false);
			loading.SetActive (false);
			quit_menu.SetActive (false);
			level_selection.SetActive (true);
			//for heavy
			if(global_variable.player)
			{
				heavy_bike.SetActive(true);
				harlay_bike.SetActive(false);
				GameObject.Find(heavy_bike.transform.name+"/Tallguy_menu/bike_crb").renderer.material.mainTexture = global_variable.bike;
				GameObject.Find(heavy_bike.transform.name+"/Tallguy_menu/biker-v3").renderer.material.mainTexture = global_variable.biker;
			}
			//for harlay
			else
			{
				heavy_bike.SetActive(false);
				harlay_bike.SetActive(true);
				GameObject.Find(harlay_bike.transform.name+"/Fatguy_menu/bike_body").renderer.material.mainTexture = global_variable.bike;
				GameObject.Find(harlay_bike.transform.name+"/Fatguy_menu/biker_fat-01").renderer.material.mainTexture = global_variable.biker;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame so the screen never dims while this object is active.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void Show_banner()
	{
		AdsManager.SharedObject().ShowBanner ();
	}
	void show_admob()
	{
	}
}
