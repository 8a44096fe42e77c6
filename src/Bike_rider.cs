/*
 * Holds the rider's health and sends each player action and hazard to the live bike model, heavy
 * or harlay, which Start picks from global_variable.player. Damage methods lower health, refresh
 * the HUD object tagged health_player, then call a hit reaction or a death method on that model.
 * Kick and punch swap their button for an animated copy. Boost is split between public enter/exit
 * calls and Update. The slow-motion camera shots are chained through timed Invoke calls that share
 * Time.timeScale.
 */
using UnityEngine;

public class Bike_rider : MonoBehaviour {

	public GameObject heavy;
	public GameObject harlay;
	public GameObject cam;
	public GameObject cam_follow;
	public Transform COM;
	public float health;
	/// <summary>
	/// Set in Start from whether heavy is active; every branch below uses it to choose heavy's or
	/// harlay's components.
	/// </summary>
	public bool player_type;
	/// <summary>
	/// While boost is true, Update calls the model's boost_enter every frame. is_boosted stays true
	/// until Update has made one boost_exit call after boost is cleared.
	/// </summary>
	private bool boost;
	private bool is_boosted;
	public GameObject shock_indicator;
	public GameObject punch_btn;
	public GameObject punch_btn_with_anim;
	public GameObject kick_btn;
	public GameObject kick_btn_with_anim;
	public GameObject boost_btn;
	/// <summary>
	/// Cleared for 3 seconds after a vehicle collision, so boost_enter is ignored during that time.
	/// </summary>
	private bool can_boost;
	void Start () {
		if(global_variable.player){
			heavy.SetActive(true);
			// The renderers are found by a path under the model's name, so these child names must
			// match the scene hierarchy.
			GameObject.Find(heavy.transform.name+"/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture = global_variable.bike;
			GameObject.Find(heavy.transform.name+"/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture = global_variable.biker;
		}
		else{
			harlay.SetActive(true);
			GameObject.Find(harlay.transform.name+"/harlay/bike_body").GetComponent<Renderer>().material.mainTexture = global_variable.bike;
			GameObject.Find(harlay.transform.name+"/harlay/biker_fat-01").GetComponent<Renderer>().material.mainTexture = global_variable.biker;
		}
		rigidbody.isKinematic = false;
		rigidbody.centerOfMass = new Vector3(COM.localPosition.x, COM.localPosition.y, COM.localPosition.z);
		// Health starts at 10. Ten plain hits, or four vehicle collisions (10, 7, 4, 1, then -2),
		// bring it to zero or below and trigger a death method.
		health = 10;
		boost = false;
		is_boosted = false;
		if(heavy.activeInHierarchy){
			player_type = true;
		}
		else{
			player_type = false;
		}
		can_boost = true;
	}
	void Update () {
		
		// If boost_exit and then boost_enter both run before the next frame, the boost carries on
		// with no exit call, because is_boosted is never cleared.
		if(boost){
			boost_enter_from_update();
		}
		else if(is_boosted){
			boost_exit_from_update();	
		}
	}

	/// <summary>
	/// Clears both the component's enabled flag and the controller's own is_enabled. enable_control
	/// also restores can_turn, which this method leaves alone.
	/// </summary>
	public void disable_control(){
		if(player_type){
			heavy.GetComponent<heavy_controller>().enabled  = false;
			heavy.GetComponent<heavy_controller>().is_enabled = false;
			heavy.GetComponent<heavy_bike_Actions>().enabled = false;
		}
		else{
			harlay.GetComponent<harlay_control>().enabled  = false;
			harlay.GetComponent<harlay_control>().is_enabled = false;
			harlay.GetComponent<harlay_bike_Actions>().enabled  = false;
		}
	}
	public void enable_control(){
		if(player_type){
			heavy.GetComponent<heavy_controller>().enabled  = true;
			heavy.GetComponent<heavy_controller>().is_enabled = true;
			heavy.GetComponent<heavy_bike_Actions>().enabled = true;
			heavy.GetComponent<heavy_controller>().can_turn = true;
		}
		else{
			harlay.GetComponent<harlay_control>().enabled  = true;
			harlay.GetComponent<harlay_control>().is_enabled = true;
			harlay.GetComponent<harlay_bike_Actions>().enabled = true;
			harlay.GetComponent<harlay_control>().can_turn = true;
		}
	}

	/// <summary>
	/// Each hit costs 1 health. The health bar is told to redraw before the survival check, so it
	/// updates even on the killing hit.
	/// </summary>
	public void got_hit(){
		health--; 
		GameObject.FindWithTag("health_player").GetComponent<health_handler>().update_health ();
		if (health > 0) {
			if(player_type){
				heavy.GetComponent<heavy_bike_Actions>().dangle();
			}else{
				harlay.GetComponent<harlay_bike_Actions>().dangle();
			}
		}else{
			
			if(player_type){
				heavy.GetComponent<heavy_controller>().death_from_fight();
			}else{
				harlay.GetComponent<harlay_control>().death_from_fight();
			}
		}
	}

	/// <summary>
	/// damage is subtracted as given and passed unchanged to the health bar; a killing blow still
	/// reaches the bar before the death call.
	/// </summary>
	public void got_hand_ammo(int damage){
		health -= damage; 
		GameObject.FindWithTag("health_player").GetComponent<health_handler>().got_hand_ammo (damage);
		if (health > 0) {
			if(player_type){
				heavy.GetComponent<heavy_bike_Actions>().dangle();
			}else{
				harlay.GetComponent<harlay_bike_Actions>().dangle();
			}
		}else{
			
			if(player_type){
				heavy.GetComponent<heavy_controller>().death_from_fight();
			}else{
				harlay.GetComponent<harlay_control>().death_from_fight();
			}
		}
	}
	
	/// <summary>
	/// A collision costs 3 health, ends any boost and blocks boosting until can_boost_flag runs 3
	/// seconds later.
	/// </summary>
	public void colide_with_vehcle(){
		health -= 3; 
		GameObject.FindWithTag("health_player").GetComponent<health_handler>().update_health_from_colision();
		boost_exit();
		can_boost = false;
		Invoke("can_boost_flag",3.0f);
		if (health > 0) {
			// A surviving rider keeps the direction of travel, but speed drops to 1 unit per
			// second. A body at rest stays at rest, because a zero vector normalizes to zero.
			rigidbody.velocity = rigidbody.velocity.normalized * 1.0f;
			if(player_type){
				heavy.GetComponent<heavy_bike_Actions>().traffic_colission();
			}else{
				harlay.GetComponent<harlay_bike_Actions>().traffic_colission();
			}
		}else{
			if(player_type){
				heavy.GetComponent<heavy_controller>().death_from_colission();
			}else{
				harlay.GetComponent<harlay_control>().death_from_colission();
			}
		}
	}

	public void got_shock(float shock){
		health -=shock;
		if (health > 0) {
			if(player_type){
				heavy.GetComponent<sounds>().play_action_sound(5);
			}
			else{
				harlay.GetComponent<sounds>().play_action_sound(5);
			}
			shock_indicator.SetActive (true);
			// The pending hide is cancelled first, so a second shock restarts the indicator's
			// timer and the first shock's timer cannot hide it early.
			CancelInvoke ("deactive_shock_indicator");
			Invoke ("deactive_shock_indicator", shock_indicator.animation ["got_shock"].length);
			cam.animation.Play("shock");
			GameObject.FindWithTag ("health_player").GetComponent<health_handler>().update_health_from_shock (shock); 
			Handheld.Vibrate();
		}
		else {

			// On a deadly shock the bar is reduced by 1 instead of shock.
			GameObject.FindWithTag ("health_player").GetComponent<health_handler>().update_health_from_shock (1); 
			if(player_type){
				heavy.GetComponent<heavy_controller>().death_from_electric_shock();
			}else{
				harlay.GetComponent<harlay_control>().death_from_electric_shock();
			}
			if(player_type){
				heavy.GetComponent<sounds>().play_action_sound(5);
			}
			else{
				harlay.GetComponent<sounds>().play_action_sound(5);
			}
		}
	}


	void deactive_shock_indicator(){
		shock_indicator.SetActive (false);
	}

	/// <summary>
	/// The button swaps to its animated copy only when no stunt is running, but the kick is passed
	/// to the model every time. active_kick_btn swaps the buttons back after the clip's length.
	/// </summary>
	public void kick(){
		if(player_type){
			if(!heavy.GetComponent<heavy_bike_Actions>().stunt_in_action){
				kick_btn.SetActive(false);
				kick_btn_with_anim.SetActive(true);
				Invoke("active_kick_btn",kick_btn_with_anim.animation["kick btn"].length);
			}
			heavy.GetComponent<heavy_bike_Actions>().kick();
		}
		else{
			if(!harlay.GetComponent<harlay_bike_Actions>().stunt_in_action){
				kick_btn.SetActive(false);
				kick_btn_with_anim.SetActive(true);
				Invoke("active_kick_btn",kick_btn_with_anim.animation["kick btn"].length);
			}
			harlay.GetComponent<harlay_bike_Actions>().kick();
		}
	}

	void active_kick_btn(){
		kick_btn.SetActive(true);
		kick_btn_with_anim.SetActive(false);
	}

	/// <summary>
	/// Works like kick, with the punch buttons and the punch btn clip.
	/// </summary>
	public void punch(){
		if(player_type){
			if(!heavy.GetComponent<heavy_bike_Actions>().stunt_in_action){
				punch_btn.SetActive(false);
				punch_btn_with_anim.SetActive(true);
				Invoke("active_punch_btn",punch_btn_with_anim.animation["punch btn"].length);
			}
			heavy.GetComponent<heavy_bike_Actions>().punch();	
		}
		else{
			if(!harlay.GetComponent<harlay_bike_Actions>().stunt_in_action){
				punch_btn.SetActive(false);
				punch_btn_with_anim.SetActive(true);
				Invoke("active_punch_btn",punch_btn_with_anim.animation["punch btn"].length);
			}
			harlay.GetComponent<harlay_bike_Actions>().punch();	
		}
	}
	
	void active_punch_btn(){
		punch_btn.SetActive(true);
		punch_btn_with_anim.SetActive(false);
	}
	
	public void hand_hit_ammo_left(){
		if(player_type){
			if(!heavy.GetComponent<heavy_bike_Actions>().stunt_in_action){
				// Casting a value from [0, 4.1) to int gives 0 to 4, so the camera shot fires
				// about 1 time in 4.1 (about 24%). harlay's range of [0, 2.1) gives about 48%.
				int choose = (int)Random.Range(0.0f,4.1f);
				if(choose == 0){
					Time.timeScale = 1.75f;
					Invoke("set_cam_param_left",0.35f);
				}
			}
			heavy.GetComponent<heavy_bike_Actions>().left_hand_ammo();			
		}
		else{
			if(!harlay.GetComponent<harlay_bike_Actions>().stunt_in_action){
				int choose = (int)Random.Range(0.0f,2.1f);
				if(choose == 0){
					Time.timeScale = 1.75f;
					Invoke("set_cam_param_left",0.35f);
				}
			}
			harlay.GetComponent<harlay_bike_Actions>().left_hand_ammo();			
		}
	}
	/// <summary>
	/// Invoke delays run in scaled time. The 0.35 s wait at scale 1.75 lasts about 0.2 real
	/// seconds, and the 0.4 s hold at scale 0.35 lasts about 1.1 real seconds before
	/// reset_cam_param.
	/// </summary>
	void set_cam_param_left(){
		cam_follow.transform.localEulerAngles = new Vector3(0,270,0);
		Time.timeScale = 0.35f;
		cam.GetComponent<SmoothFollowCSharp>().height = 2;
		Invoke("reset_cam_param",0.4f);
	}
	
	void reset_cam_param(){
		cam.GetComponent<SmoothFollowCSharp>().height = 0.5f;
		cam_follow.transform.localEulerAngles = new Vector3(0,0,0);
		Time.timeScale = 1;
	}
	
	
	/// <summary>
	/// Same as the left version, but the camera turns to 90 degrees instead of 270.
	/// </summary>
	public void hand_hit_ammo_right(){
		if(player_type){
			if(!heavy.GetComponent<heavy_bike_Actions>().stunt_in_action){
				int choose = (int)Random.Range(0.0f,4.1f);
				if(choose == 0){
					Time.timeScale = 1.75f;
					Invoke("set_cam_param_right",0.35f);
				}
			}
			heavy.GetComponent<heavy_bike_Actions>().right_hand_ammo();			
		}
		else{
			if(!harlay.GetComponent<harlay_bike_Actions>().stunt_in_action){
				int choose = (int)Random.Range(0.0f,2.1f);
				if(choose == 0){
					Time.timeScale = 1.75f;
					Invoke("set_cam_param_right",0.35f);
				}
			}
			harlay.GetComponent<harlay_bike_Actions>().right_hand_ammo();			
		}
	}
	void set_cam_param_right(){
		cam_follow.transform.localEulerAngles = new Vector3(0,90,0);
		Time.timeScale = 0.35f;
		cam.GetComponent<SmoothFollowCSharp>().height = 2;
		Invoke("reset_cam_param",0.4f);
	}

	/// <summary>
	/// Does nothing while can_boost is false. The heartbeat value is 0 here and 0.03 in boost_exit,
	/// which switches how the boost button pulses.
	/// </summary>
	public void boost_enter(){
		if(can_boost){
			boost_btn.GetComponent<play_bth_heartbeat>().change = 0.0f;
			boost = true;
			is_boosted = true;
			cam.GetComponent<MotionBlur>().enabled = true;
		}
	}
	void can_boost_flag(){
		can_boost = true;
	}
	/// <summary>
	/// Clears only boost. The model's boost_exit runs on the next Update, which then clears
	/// is_boosted.
	/// </summary>
	public void boost_exit(){
		boost_btn.GetComponent<play_bth_heartbeat>().change = 0.03f;
		boost = false;
		cam.GetComponent<MotionBlur>().enabled = false;
	}

	void boost_enter_from_update(){
		if(player_type){
			 heavy.GetComponent<heavy_bike_Actions>().boost_enter();

		}
		else{
			 harlay.GetComponent<harlay_bike_Actions>().boost_enter();
			 
		}
	}

	void boost_exit_from_update(){
		is_boosted = false; 
		if(player_type){
			heavy.GetComponent<heavy_bike_Actions>().boost_exit();
		}else{
			harlay.GetComponent<harlay_bike_Actions>().boost_exit();
		}
	}
}
