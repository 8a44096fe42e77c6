/*
 * Runs the rider's combat and stunt actions. stunt_in_action works as a lock: every action except
 * boost_exit sets it, and a delayed done or done_from_shooter clears it, so kick, punch and axe
 * requests made meanwhile are ignored. Hits are checked by raycasts scheduled partway through each
 * animation, with Enemy targets counted within 0.4 and Boss_biker targets within 0.45. Axe swings
 * hide the normal rider and show a shooter model until the clip ends. Two boost flags make the
 * first boost_enter play an intro, after which later calls keep the heavy_controller boost applied
 * until boost_exit.
 */
using UnityEngine;

public class heavy_bike_Actions : MonoBehaviour {

	public GameObject anim_obj;
	public bool death;
	public bool stunt_in_action;
	/// <summary>
	/// Shared by all the raycast methods and overwritten on each cast.
	/// </summary>
	private RaycastHit hit;
	
	private bool start_boost;
	public bool boost_continuous;

	public GameObject orig_biker;
	public GameObject orig_biker_bip;
	public GameObject shooter_biker;
	public GameObject hit_ammo_at_back;
	public GameObject hit_ammo_at_lhand;
	public GameObject hit_ammo_at_rhand;

	// Use this for initialization
	void Start () {
		stunt_in_action = false;
		death = false;
		start_boost = true;
		boost_continuous = false;
	}
	
	// Update is called once per frame
	void Update () {
		// After death the shooter model is hidden every frame, except in the level named level_1.
		if(death && Application.loadedLevelName!="level_1"){
			shooter_biker.SetActive(false);
		}
	}

	public void dangle(){
		if(!stunt_in_action){
			stunt_in_action = true;
			
			anim_obj.animation.Play("unstable");
			gameObject.GetComponent<sounds>().play_action_sound(6);
			Invoke("done",anim_obj.animation["unstable"].length);
		}
		
		// Scheduled even when the lock is already held; at 40% of the clip length it resets
		// timeScale to 1.
		Invoke("normal_speed",anim_obj.animation["unstable"].length*0.4f);		
	}

	public void traffic_colission(){
		if(!stunt_in_action){
			stunt_in_action = true;
			
			anim_obj.animation.Play("traffic_colision");
			gameObject.GetComponent<sounds>().play_action_sound(6);
			Invoke("done",anim_obj.animation["traffic_colision"].length);
		}
		
		Invoke("normal_speed",anim_obj.animation["traffic_colision"].length*0.4f);
	}

	public void kick(){
		if(!stunt_in_action && !death){
			stunt_in_action = true;
					
			// The length property ignores speed, so a 2 s clip at 1.25 speed plays in 1.6 s, and
			// done at 0.75 × 2 = 1.5 s unlocks just before it ends.
			anim_obj.animation["kick"].speed = 1.25f;
			anim_obj.animation.Play("kick");
			gameObject.GetComponent<sounds>().play_action_sound(0);
			Invoke("ray_cast_kick",0.5f);			
			Invoke("done",anim_obj.animation["kick"].length*0.75f);
			
		}
	}
	
	public void punch(){
		if(!stunt_in_action && !death){
			stunt_in_action = true;

			anim_obj.animation["punch"].speed = 1.25f;
			anim_obj.animation.Play("punch");
			
			gameObject.GetComponent<sounds>().play_action_sound(1);
			Invoke("ray_cast_punch",0.38f);	
			Invoke("done",anim_obj.animation["punch"].length*0.75f);			
		}
		
	}

	public void left_hand_ammo(){
		if(!stunt_in_action && !death){
			stunt_in_action = true;
				
			gameObject.GetComponent<sounds>().play_action_sound(2);
			orig_biker.SetActive(false);
			orig_biker_bip.SetActive(false);
			shooter_biker.SetActive(true);
			
			// Gives the shooter mesh the shared biker texture held in global_variable.biker.
			GameObject.Find(shooter_biker.transform.name+"/biker-v3").renderer.material.mainTexture = global_variable.biker;
			shooter_biker.animation.Play("axe_left");
			// Chained timing from the call: the axe appears in the hand at 0.35 s, the hit ray
			// fires at 0.7 s, and the axe returns to the back at 1.1 s.
			Invoke("active_hand_axe_left",0.35f);
			Invoke("done_from_shooter",shooter_biker.animation["axe_left"].length);
		}		
	}
	void active_hand_axe_left(){
		hit_ammo_at_back.SetActive(false);
		hit_ammo_at_lhand.SetActive(true);
		Invoke("ray_cast_axe_left",0.35f);	
		Invoke("deactive_hand_axe",0.75f);
	}
	
	/// <summary>
	/// Used by both swing sides, so it hides both hand axes and shows the back one.
	/// </summary>
	void deactive_hand_axe(){
		hit_ammo_at_lhand.SetActive(false);
		hit_ammo_at_rhand.SetActive(false);
		hit_ammo_at_back.SetActive(true);
	}


	public void right_hand_ammo(){
		if(!stunt_in_action && !death){
			stunt_in_action = true;
			
			gameObject.GetComponent<sounds>().play_action_sound(2);
			orig_biker.SetActive(false);
			orig_biker_bip.SetActive(false);
			shooter_biker.SetActive(true);
			
			GameObject.Find(shooter_biker.transform.name+"/biker-v3").renderer.material.mainTexture = global_variable.biker;
			shooter_biker.animation.Play("axe_right");
			Invoke("active_hand_axe_right",0.35f);
			Invoke("done_from_shooter",shooter_biker.animation["axe_right"].length);
		}	
	}
	void active_hand_axe_right(){
		hit_ammo_at_back.SetActive(false);
		hit_ammo_at_rhand.SetActive(true);
		Invoke("ray_cast_axe_right",0.35f);	
		Invoke("deactive_hand_axe",0.75f);
	}


	public void boost_enter(){
		stunt_in_action = true;
		
		if(start_boost){
			start_boost = false;
			
			anim_obj.animation.Play("boost_enter");			
			Invoke("boost_cont_flag",anim_obj.animation["boost_enter"].length);			
		}
		else if(boost_continuous){
			gameObject.GetComponent<heavy_controller>().enable_boost();
			anim_obj.animation.Play("boost");
		}		
	}
	void boost_cont_flag(){
		boost_continuous = true;
	}

	public void boost_exit(){
		// Resetting start_boost makes the next boost_enter play the intro again.
		start_boost = true;		
		boost_continuous = false;
		
		anim_obj.animation.Play("boost_exit");
		gameObject.GetComponent<heavy_controller>().disable_boost();
		Invoke("done",anim_obj.animation["boost_exit"].length);		
	}

		
	void ray_cast_kick(){
		if(!death){
			// The origin is raised 0.25. The 5 only scales the direction, and no maximum distance
			// is given, so the cast is unlimited, only the nearest hit is examined, and
			// hit.distance sets the reach. Kick casts backward, punch forward.
			if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.25f,transform.position.z),Vector3.back * 5f, out hit)){
				if(hit.transform.tag == "Enemy"){				
					if(hit.distance<0.4f)
						hit.transform.GetComponent<enemy_attack>().got_hit();
				}
				else if(hit.transform.tag == "Boss_biker"){				
					if(hit.distance<0.45f)
						gameObject.transform.parent.GetComponent<Bike_rider>().got_shock(1);
				}
			}
		}
	}
	
	void ray_cast_punch(){	
		if(!death){
			if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.25f,transform.position.z),Vector3.forward * 5f, out hit)){
				if(hit.transform.tag == "Enemy"){				
					if(hit.distance<0.4f)
						hit.transform.GetComponent<enemy_attack>().got_hit();
				}
				else if(hit.transform.tag == "Boss_biker"){				
					if(hit.distance<0.45f)
						gameObject.transform.parent.GetComponent<Bike_rider>().got_shock(1);
				}
			}
		}
	}

	/// <summary>
	/// Axe hits pass damage 3 to an enemy and call got_hit on a boss's dirt_bike_movement.
	/// </summary>
	void ray_cast_axe_left(){
		if(!death){
			if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.25f,transform.position.z),Vector3.forward * 5f, out hit)){
				if(hit.transform.tag == "Enemy"){				
					if(hit.distance<0.4f)
						hit.transform.GetComponent<enemy_attack>().got_axe(3);
				}
				else if(hit.transform.tag == "Boss_biker"){				
					if(hit.distance<0.45f)
						hit.transform.GetComponent<dirt_bike_movement>().got_hit();
				}
			}
		}
	}
	void ray_cast_axe_right(){
		if(!death){
			// The right swing casts backward, the left swing forward.
			if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.25f,transform.position.z),Vector3.back * 5f, out hit)){
				if(hit.transform.tag == "Enemy"){				
					if(hit.distance<0.4f)
						hit.transform.GetComponent<enemy_attack>().got_axe(3);
				}
				else if(hit.transform.tag == "Boss_biker"){				
					if(hit.distance<0.45f)
						hit.transform.GetComponent<dirt_bike_movement>().got_hit();
				}
			}
		}
	}
	
	
	void normal_speed(){
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Only a living rider returns to slow_run, but the time scale is always restored.
	/// </summary>
	void done(){	
		if(!death){
			stunt_in_action = false;
			anim_obj.animation.Play("slow_run");
		}
		normal_speed();
	}
	/// <summary>
	/// Clears the lock and restores the normal rider whether or not the rider has died.
	/// </summary>
	void done_from_shooter(){
		stunt_in_action = false;
		shooter_biker.SetActive(false);
		orig_biker.SetActive(true);
		orig_biker_bip.SetActive(true);
	}
}
