/*
 * Shows the level list with locks for levels whose Level_N PlayerPrefs flag is unset, and starts a
 * level. Starting hides this screen and shows the loading screen, calls showAdss after 4 seconds
 * and loads the scene after 8. Levels 2 and 3 first need weapon_1Buyed and weapon_2Buyed; without
 * them a notice names the missing item.
 */
using UnityEngine;

public class level_select : MonoBehaviour 
{
	public GameObject loading_scren;
	public GameObject customize_screen;
	public GameObject notify_panel;
	public GameObject heavy;
	public GameObject harlay;
	public bool initializer;

	public AudioSource sound_source;
	public GameObject[] locked_level;
	public static  bool showADsOnce;

	// Use this for initialization
	void Start () 
	{
		initializer = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!initializer)
		{
			initializer = true;
			initialize();
		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			back_to_customize_screen();
		}
	}

	void initialize()
	{
		for(int i = 0 ; i < locked_level.Length ; i++)
		{
			// locked_level[i] belongs to level i+2, so level 1 has no lock entry.
			if(PlayerPrefs.GetInt("Level_"+(i+2) , 0) == 0)
			{
				locked_level[i].SetActive(true);
			}
			else
			{
				locked_level[i].SetActive(false);
			}
		}
		heavy.SetActive(false);
		harlay.SetActive(false);
	}

	
	public void back_to_customize_screen()
	{
		if(global_variable.sound)
			sound_source.Play();
		// Clearing initializer makes the lock state reload from PlayerPrefs on the next visit.
		initializer = false;
		gameObject.SetActive(false);
		customize_screen.SetActive(true);
	}

	private void showAdss ()
	{

		// showADsOnce is static, so the interstitial is requested at most once while the app runs,
		// across scene loads.
		if(!showADsOnce){
			AdsManager.SharedObject().ShowAdmobInterstitial();
			showADsOnce = true;
		}
	}
	
	private void loadLevelHere1 () 
	{
			Application.LoadLevel("level_1");
	}
	
	private void loadLevelHere2 () 
	{
		Application.LoadLevel("level_2");
	}

	private void loadLevelHere3 () 
	{
			Application.LoadLevel("level_3");
	}

	public void play_1()
	{
		if(global_variable.sound)
			sound_source.Play();
		gameObject.SetActive(false);
		loading_scren.SetActive(true);
        Invoke("showAdss", 4f);
        Invoke("loadLevelHere1",8);
		AdsManager.SharedObject().HideBanner ();
		AdsManager.SharedObject().HideAdmobInterstitial ();
	}
	public void play_2()
	{
		if(global_variable.sound)
			sound_source.Play();
		// Level 2 needs weapon 1; the notice is moved to this level's position and names the item.
		if(PlayerPrefs.GetInt("weapon_1Buyed" , 0) == 0)
		{
			notify_panel.SetActive(true);
			notify_panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(85, -60);
			GetComponent<TyperEffectLevel3>().enabled = true;
			GetComponent<TyperEffectLevel3>().message = "BASEBALL BAT";
		}
		else
		{
			Invoke("showAdss", 4f);
			Invoke("loadLevelHere2",8);

			gameObject.SetActive(false);
			loading_scren.SetActive(true);
			AdsManager.SharedObject().HideBanner ();
			AdsManager.SharedObject().HideAdmobInterstitial ();
		}
	}
	public void play_3()
	{
		if(global_variable.sound)
			sound_source.Play();
		// Level 3 needs weapon 2, with the notice moved to its own position.
		if(PlayerPrefs.GetInt("weapon_2Buyed" , 0) == 0)
		{
			notify_panel.SetActive(true);
			notify_panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(430, -60);
			GetComponent<TyperEffectLevel3>().enabled = true;
			GetComponent<TyperEffectLevel3>().message = "AXE 1";
		}
		else
		{
			Invoke("showAdss", 4f);
			Invoke("loadLevelHere3",8);
			gameObject.SetActive(false);
			loading_scren.SetActive(true);
			AdsManager.SharedObject().HideBanner ();
			AdsManager.SharedObject().HideAdmobInterstitial ();
		}
	}

}
