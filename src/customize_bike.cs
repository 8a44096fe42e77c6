/*
 * Runs the bike customization screen. It shows the heavy or harlay model depending on
 * global_variable.player, and applies chosen biker and bike textures to that model's renderers and
 * to global_variable. It steps through four category panels in customize_piles. Setup runs from
 * Update on the first frame after each activation, because leaving for the model or level screen
 * clears initializer. Back and next play the current panel's clip in reverse and switch panels by
 * a delayed Invoke when the clip ends. Weapon purchases take their price from cash_to_buy, pay
 * from the PlayerPrefs Score key, and record weapon_NBuyed flags that also drive the lock icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class customize_bike : MonoBehaviour 
{
	/// <summary>
	/// Activated by next() when it leaves the last category, index 3.
	/// </summary>
	public GameObject level_screen;
	public GameObject model_screen;
	/// <summary>
	/// Bike textures: the harlay model uses indices 0 to 4 and the heavy model uses 5 to 9 in the
	/// color methods below.
	/// </summary>
	public Texture[] bike;
	/// <summary>
	/// Biker textures: initialize defaults heavy to index 0 and harlay to index 8, and biker_1
	/// through biker_9 use indices 0 through 8.
	/// </summary>
	public Texture[] biker;
	public GameObject heavy;
	public GameObject harlay;
	/// <summary>
	/// False means initialize() runs on the next Update, which sets it back to true first.
	/// </summary>
	public bool initializer;

	public AudioSource sound_source;
	/// <summary>
	/// Index of the visible panel in customize_piles, kept within 0 to 3 by prev_cat and next_cat;
	/// back() at 0 and next() at 3 leave the screen.
	/// </summary>
	public int customize_level_num;
	public GameObject orange_btn;
	public GameObject grey_btn;
	public Text score;
	public GameObject not_available_bike_color;
	/// <summary>
	/// Category panels indexed by customize_level_num; each must have a customize_selection
	/// animation clip, which back, next and the cat methods play.
	/// </summary>
	public GameObject[] customize_piles;
	public GameObject buy_panel;
	public GameObject equipted_panel;
	public GameObject[] axe;
	public GameObject[] gun;
	public Text cash_to_buy;
	public Text Name_of_product;
	public Text Equipted_for_level;

	/// <summary>
	/// locks[i] is hidden once weapon_(i+1)Buyed is nonzero, so locks[0] belongs to weapon 1.
	/// </summary>
	public GameObject[] locks;
	public GameObject shadow1;
	public GameObject shadow2;
	public GameObject msg;
	/// <summary>
	/// Weapon number from 1 to 6 set by the purchase_ methods; purchase() uses it in the
	/// weapon_NBuyed key and as the locks index item_to_purchase-1.
	/// </summary>
	public int item_to_purchase;

	void Start()
	{
		// Leaving this false makes the first Update call initialize().
		initializer = false;
	}
	void initialize () 
	{
		if(global_variable.player) 
		{

			// The heavy model is shown in its start pose at a fixed position with zero rotation,
			// and touch rotation is turned on; its own Animation component is disabled while the
			// child's start clip plays.
			heavy.SetActive(true);
			heavy.transform.FindChild("Tallguy_menu").animation.Play("start");
			heavy.transform.eulerAngles = Vector3.zero;
			heavy.GetComponent<Animation>().enabled = false;
			heavy.transform.position = new Vector3(0.3f,0.75f,-621.1f);
			heavy.GetComponent<touch_rotate>().enabled = true;
			// back_to_model_screen turns orange_btn back on; bike_orange only ever textures the
			// harlay model.
			orange_btn.SetActive(false);
			not_available_bike_color.GetComponent<RectTransform>().anchoredPosition = new Vector2(220, 175);
			// Defaults apply only when no bike is stored yet or the player choice changed, so an
			// earlier pick survives leaving and returning to this screen.
			if((global_variable.bike == null)||(global_variable.is_player_selection_change))
			{
				global_variable.bike = bike[5];
				global_variable.biker = biker[0];
			}
		} 
		else 
		{
			harlay.SetActive(true);
			harlay.transform.eulerAngles = Vector3.zero;
			harlay.transform.position = new Vector3(0.375f,0.675f,-620.9f);
			harlay.GetComponent<touch_rotate>().enabled = true;
			grey_btn.SetActive(false);
			not_available_bike_color.GetComponent<RectTransform>().anchoredPosition = new Vector2(220, 75);
			if((global_variable.bike == null)||(global_variable.is_player_selection_change))
			{
				global_variable.bike = bike[0];
				global_variable.biker = biker[8];
			}
		}
		// Shows the saved score, or 0 when the Score key is absent.
		score.text = string.Empty+PlayerPrefs.GetInt("Score",0);
		// Each visit restarts at category 0, playing its selection clip forward from the start.
		customize_level_num = 0;
		customize_piles[customize_level_num].SetActive(true);
		customize_piles[customize_level_num].animation["customize_selection"].normalizedTime = 0;
		customize_piles[customize_level_num].animation["customize_selection"].speed = 1;
		customize_piles[customize_level_num].animation.Play("customize_selection");

		item_to_purchase = 0;
		// Lock icons follow the PlayerPrefs purchase flags, which use 1-based weapon numbers.
		for(int i = 0 ; i < locks.Length ; i++)
		{
			if(PlayerPrefs.GetInt("weapon_"+(i+1)+"Buyed" , 0) == 0)
			{
				locks[i].SetActive(true);
			}
			else
			{
				locks[i].SetActive(false);
			}
		}
		shadow1.SetActive(false);
		shadow2.SetActive(true);
		msg.SetActive(false);
	}
	
	void Update()
	{
		// Runs setup once per visit, because back_to_model_screen and move_to_level_selection
		// clear initializer before deactivating this object.
		if(!initializer)
		{
			initializer = true;
			initialize();
		}
		// The Escape key takes the same path as the on-screen back button.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			back();
		}
	}

	/// <summary>
	/// Hides both models, turns off their touch rotation and restores both color buttons that
	/// initialize hid. It then swaps to model_screen, and clearing initializer makes the next visit
	/// rerun initialize().
	/// </summary>
	void back_to_model_screen () 
	{
		heavy.SetActive(false);
		harlay.SetActive(false);
		initializer = false;
		heavy.GetComponent<touch_rotate>().enabled = false;
		harlay.GetComponent<touch_rotate>().enabled = false;
		orange_btn.SetActive(true);
		grey_btn.SetActive(true);
		gameObject.SetActive(false);
		model_screen.SetActive(true);
	}

	public void back()
	{
		// Category 0 returns to the model screen. Otherwise, for example at index 2, the panel's
		// clip plays in reverse from its end, and prev_cat fires after the clip's length to make
		// index 1 current.
		if(customize_level_num > -1)
		{

			if(global_variable.sound)
				sound_source.Play();
			// An open buy or equipped panel is closed first, so the model is visible again.
			if(buy_panel.activeInHierarchy || equipted_panel.activeInHierarchy)
				normal_mode();
			
			if(customize_level_num == 0)
			{
				back_to_model_screen();
			}
			else
			{
				customize_piles[customize_level_num].animation["customize_selection"].normalizedTime = 1;
				customize_piles[customize_level_num].animation["customize_selection"].speed = -1;
				customize_piles[customize_level_num].animation.Play("customize_selection");
				// Cancelling first means repeated taps during the clip restart the timer rather
				// than queueing several steps; the index changes only when prev_cat runs.
				CancelInvoke("prev_cat");
				Invoke("prev_cat" , customize_piles[customize_level_num].animation["customize_selection"].length);
			}
		}
		else
			customize_level_num = 1;
	}
	
	public void next()
	{
		if(customize_level_num < 4)
		{
			if(global_variable.sound)
				sound_source.Play();
			if(buy_panel.activeInHierarchy || equipted_panel.activeInHierarchy)
				normal_mode();
			
			// Unlike back(), leaving from index 3 goes straight to level selection without
			// reversing the panel's clip.
			if(customize_level_num == 3)
			{
				move_to_level_selection();
			}
			else
			{
				customize_piles[customize_level_num].animation["customize_selection"].normalizedTime = 1;
				customize_piles[customize_level_num].animation["customize_selection"].speed = -1;
				customize_piles[customize_level_num].animation.Play("customize_selection");
				// As in back(), repeated taps restart the pending step instead of stacking calls.
				CancelInvoke("next_cat");
				Invoke("next_cat" , customize_piles[customize_level_num].animation["customize_selection"].length);
			}
		}
		else
			customize_level_num = 2;
	}

	void prev_cat()
	{
		// The guard keeps the index at 0 or above; the old panel is hidden and the new one plays
		// its clip forward from time 0.
		if(customize_level_num > 0)
		{
			customize_piles[customize_level_num].SetActive(false);
			customize_level_num --;
			customize_piles[customize_level_num].SetActive(true);
			customize_piles[customize_level_num].animation["customize_selection"].normalizedTime = 0;
			customize_piles[customize_level_num].animation["customize_selection"].speed = 1;
			customize_piles[customize_level_num].animation.Play("customize_selection");
		}
	}

	void next_cat()
	{
		// The guard keeps the index within the four panels, 0 to 3.
		if(customize_level_num < 3)
		{
			customize_piles[customize_level_num].SetActive(false);
			customize_level_num ++;
			customize_piles[customize_level_num].SetActive(true);
			customize_piles[customize_level_num].animation["customize_selection"].normalizedTime = 0;
			customize_piles[customize_level_num].animation["customize_selection"].speed = 1;
			customize_piles[customize_level_num].animation.Play("customize_selection");
		}
	}

	void move_to_level_selection()
	{
		// Hides the current panel and both models, then hands off to level_screen; the cleared
		// initializer restarts this screen at category 0 on return.
		customize_piles[customize_level_num].SetActive(false);
		heavy.SetActive(false);
		harlay.SetActive(false);
		initializer = false;
		gameObject.SetActive(false);
		level_screen.SetActive(true);
	}

	// code for selcting the biker 
	public void biker_1()
	{
		if(global_variable.sound)
			sound_source.Play();
		// The texture goes onto the visible model's biker renderer, found by a path under the
		// model's name. It is also stored in global_variable.biker, which initialize keeps on
		// later visits unless the player choice changed. biker_2 through biker_9 do the same with
		// the next indices.
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[0];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[0];
			
		global_variable.biker = biker[0];
	}
	public void biker_2()
	{
		
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[1];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[1];
		
		global_variable.biker = biker[1];
	}
	public void biker_3()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[2];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[2];
		
		global_variable.biker = biker[2];
	}
	public void biker_4()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[3];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[3];
		
		global_variable.biker = biker[3];
	}
	public void biker_5()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[4];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[4];
		
		global_variable.biker = biker[4];
	}
	public void biker_6()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[5];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[5];
		
		global_variable.biker = biker[5];
	}
	public void biker_7()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[6];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[6];
		
		global_variable.biker = biker[6];
	}
	public void biker_8()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[7];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[7];
		
		global_variable.biker = biker[7];
	}
	public void biker_9()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/biker-v3").GetComponent<Renderer>().material.mainTexture = biker[8];
		else
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[8];

		global_variable.biker = biker[8];
	}

	// code for selecting the bike
	public void bike_blue()
	{
		if(global_variable.sound)
			sound_source.Play();
		// The two models use separate texture ranges: blue is bike[8] on heavy and bike[0] on
		// harlay, and it is stored in global_variable.bike.
		if(global_variable.player)
		{
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bike[8];
			global_variable.bike = bike[8];
		}
		else
		{
			global_variable.bike = bike[0];
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").GetComponent<Renderer>().material.mainTexture = bike[0];
		}
	}
	public void bike_yellow()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
		{
			global_variable.bike = bike[6];
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bike[6];
		}
		else
		{
			global_variable.bike = bike[1];
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").GetComponent<Renderer>().material.mainTexture = bike[1];
		}
	}
	public void bike_red()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
		{
			global_variable.bike = bike[5];
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bike[5];
		}
		else
		{
			global_variable.bike = bike[2];
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").GetComponent<Renderer>().material.mainTexture = bike[2];
		}
	}
	public void bike_black()
	{
		if(global_variable.sound)
			sound_source.Play();
		if(global_variable.player)
		{
			global_variable.bike = bike[7];
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bike[7];
		}
		else
		{
			global_variable.bike = bike[3];
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").GetComponent<Renderer>().material.mainTexture = bike[3];
		}
	}
	public void bike_orange()
	{
		if(global_variable.sound)
			sound_source.Play();
			// No player check here: this always textures harlay's bike_body, while initialize
			// hides grey_btn when harlay is shown.
			GameObject.Find(harlay.transform.name+"/Fatguy_menu/bike_body").GetComponent<Renderer>().material.mainTexture = bike[4];
			global_variable.bike = bike[4];
	}
	public void bike_grey()
	{
		if(global_variable.sound)
			sound_source.Play();
			// No player check here: this always textures heavy's bike_crb, while initialize hides
			// orange_btn when heavy is shown.
			GameObject.Find(heavy.transform.name+"/Tallguy_menu/bike_crb").GetComponent<Renderer>().material.mainTexture = bike[9];
			global_variable.bike = bike[9];
	}
	/////////////////////
	//// Show Panels ////
	/////////////////////

	void normal_mode()
	{
		// Leaves the buy or equipped view by showing the current player's model again in its
		// initial pose and position.
		if(global_variable.player)
		{	
			heavy.SetActive(true);
			heavy.transform.FindChild("Tallguy_menu").animation.Play("start");
			heavy.transform.eulerAngles = Vector3.zero;
			heavy.GetComponent<Animation>().enabled = false;
			heavy.transform.position = new Vector3(0.3f,0.75f,-621.1f);
			heavy.GetComponent<touch_rotate>().enabled = true;
		}
		else
		{
			harlay.SetActive(true);
			harlay.transform.eulerAngles = Vector3.zero;
			harlay.transform.position = new Vector3(0.375f,0.675f,-620.9f);
			harlay.GetComponent<touch_rotate>().enabled = true;
		}
		// Hides every weapon preview, so axe needs at least four elements and gun at least two.
		axe[0].SetActive(false);axe[1].SetActive(false);axe[2].SetActive(false);axe[3].SetActive(false);
		gun[0].SetActive(false);gun[1].SetActive(false);
		buy_panel.SetActive(false);
		equipted_panel.SetActive(false);
		if(global_variable.sound)
				sound_source.Play();
	}

	void buy_mode()
	{
		if(global_variable.sound)
			sound_source.Play();
		// Both models are hidden so the buy panel and the weapon preview replace them; the panel
		// is activated only if it is not already up.
		heavy.SetActive(false);
		harlay.SetActive(false);
		if(!buy_panel.activeInHierarchy)
			buy_panel.SetActive(true);
	}

	void Show_equipted_item_mode()
	{
		if(global_variable.sound)
			sound_source.Play();
		// Same as buy_mode, but shows the equipped panel for a weapon already owned.
		heavy.SetActive(false);
		harlay.SetActive(false);
		if(!equipted_panel.activeInHierarchy)
			equipted_panel.SetActive(true);
	}

	// code for purchasing the accesoaries
	
	public void purchase_axe_1()
	{
		// An unbought bat fills in its price and name and remembers item 1 for purchase(). It then
		// shows only the matching axe preview with the buy panel and closes any open equipped
		// panel.
		if(PlayerPrefs.GetInt("weapon_1Buyed" , 0) == 0)
		{
			cash_to_buy.text = string.Empty+1000;
			Name_of_product.text = "BaseBall Bat";
			item_to_purchase = 1;
			buy_mode();
			axe[1].SetActive(false);
			axe[2].SetActive(false);
			axe[3].SetActive(false);
			axe[0].SetActive(true);
			if(equipted_panel.activeInHierarchy)
				equipted_panel.SetActive(false);
		}
		else
		{
			// Already bought: the same preview is shown with the equipped panel and level text
			// instead of a price.
			Name_of_product.text = "BaseBall Bat";
			Equipted_for_level.text = "Equipped For Level 2";
			axe[1].SetActive(false);
			axe[2].SetActive(false);
			axe[3].SetActive(false);
			axe[0].SetActive(true);
			Show_equipted_item_mode();
		}
	}
	public void purchase_axe_2()
	{
		if(PlayerPrefs.GetInt("weapon_2Buyed" , 0) == 0)
		{
			cash_to_buy.text = string.Empty+3500;
			Name_of_product.text = "Axe 1";
			item_to_purchase = 2;
			buy_mode();
			axe[0].SetActive(false);
			axe[2].SetActive(false);
			axe[3].SetActive(false);
			axe[1].SetActive(true);
			if(equipted_panel.activeInHierarchy)
				equipted_panel.SetActive(false);
		}
		else
		{
			Name_of_product.text = "Axe 1";
			Equipted_for_level.text = "Equipped For Level 3";
			axe[0].SetActive(false);
			axe[2].SetActive(false);
			axe[3].SetActive(false);
			axe[1].SetActive(true);
			Show_equipted_item_mode();
		}
	}
	public void purchase_axe_3()
	{
		// Acts only when the item is not yet bought; when it is owned, the screen is left
		// unchanged. The same holds for purchase_axe_4 and both gun methods.
		if(PlayerPrefs.GetInt("weapon_3Buyed" , 0) == 0)
		{
			cash_to_buy.text = string.Empty+5000;
			Name_of_product.text = "Axe 2";
			item_to_purchase = 3;
			buy_mode();
			axe[0].SetActive(false);
			axe[1].SetActive(false);
			axe[3].SetActive(false);
			axe[2].SetActive(true);
			if(equipted_panel.activeInHierarchy)
				equipted_panel.SetActive(false);
		}
		else{}
	}
	public void purchase_axe_4()
	{
		if(PlayerPrefs.GetInt("weapon_4Buyed" , 0) == 0)
		{
			cash_to_buy.text = string.Empty+7500;
			Name_of_product.text = "Axe 3";
			item_to_purchase = 4;
			buy_mode();
			axe[0].SetActive(false);
			axe[1].SetActive(false);
			axe[2].SetActive(false);
			axe[3].SetActive(true);
			if(equipted_panel.activeInHierarchy)
				equipted_panel.SetActive(false);
		}
		else{}
	}

	public void purchase_gun_1()
	{
		if(PlayerPrefs.GetInt("weapon_5Buyed" , 0) == 0)
		{
			cash_to_buy.text = string.Empty+3500;
			Name_of_product.text = "Gun 1";
			item_to_purchase = 5;
			buy_mode();
			gun[1].SetActive(false);
			// Unlike the axe methods, the gun methods leave the equipped panel as it is.
			gun[0].SetActive(true);
		}
		else{}
	}
	public void purchase_gun_2()
	{
		if(PlayerPrefs.GetInt("weapon_6Buyed" , 0) == 0)
		{
			cash_to_buy.text = string.Empty+7500;
			Name_of_product.text = "Gun 2";
			item_to_purchase = 6;
			buy_mode();
			gun[0].SetActive(false);
			gun[1].SetActive(true);

		}
		else{}
	}

	public void purchase()
	{
		// normal_mode runs first, so the buy panel is closed before the result message appears.
		normal_mode();
		int price;
		// If the text fails to parse, price stays 0 and the check below passes at no cost.
		int.TryParse(cash_to_buy.text,out price);
		// Example: with Score 4000, buying item 2 at 3500 leaves 500 and sets weapon_2Buyed to 1.
		// With Score 3000 only the not-enough message is shown and nothing is saved.
		if(PlayerPrefs.GetInt("Score",0) >= price)
		{
			PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score",0)-price);
			score.text = string.Empty+PlayerPrefs.GetInt("Score",0);
			// The TyperEffectLevel3 component on this object displays the result message.
			GetComponent<TyperEffectLevel3>().enabled = true;
			GetComponent<TyperEffectLevel3>().message = "Purchased !!!";
			PlayerPrefs.SetInt("weapon_"+item_to_purchase+"Buyed" , 1);
			locks[item_to_purchase-1].SetActive(false);
		}
		else
		{
			GetComponent<TyperEffectLevel3>().enabled = true;
			GetComponent<TyperEffectLevel3>().message = "Not Enough Cash !!!";
		}
	}
	
	public void cancel_purchase()
	{
		// Closes the buy panel without charging; item_to_purchase keeps its value until another
		// item is chosen.
		normal_mode();
	}

}
