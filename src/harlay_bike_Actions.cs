/*
 * Drives the rider's combat and stunt moves: each public action plays an animation, locks further
 * actions through stunt_in_action, and uses Invoke timers to run a short raycast hit check and
 * later release the lock. Kick and punch animate anim_obj, while the axe moves swap the visible
 * rider for shooter_biker and move the axe prop from back to hand and back again. Boost is a
 * two-stage sequence: an enter clip must finish before later boost_enter calls turn on the looping
 * boost. Once death is set, release callbacks leave the lock on, so no further attack can start.
 */
using UnityEngine;

public class harlay_bike_Actions : MonoBehaviour {
	public GameObject anim_obj;
    public bool death;
	public bool stunt_in_action;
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
        // Lets the first boost_enter call play the entry clip.
        start_boost = true;
        boost_continuous = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Every frame while dead on any level other than "level_1", the shooter model is forced
        // off so it cannot remain visible.
        if (death && Application.loadedLevelName != "level_1") { shooter_biker.SetActive(false); }
	}

	public void dangle()
	{
		if(!stunt_in_action)
		{
			stunt_in_action = true;
			anim_obj.animation.Play("unstable");
   			this.gameObject.GetComponent<sounds>().play_action_sound(6);
			Invoke("done", anim_obj.animation["unstable"].length);
		}
		// This runs even if another action is already playing, so Time.timeScale goes back to 1 at
		// 40% of the clip, e.g. 0.8 s for a 2 s clip.
		Invoke("normal_speed", anim_obj.animation["unstable"].length*0.4f);
	}

	public void traffic_colission()
	{
		if(!stunt_in_action)
		{
			stunt_in_action = true;
			anim_obj.animation.Play("traffic_colision");
   			this.gameObject.GetComponent<sounds>().play_action_sound(6);
			Invoke("done", anim_obj.animation["traffic_colision"].length);
		}
		Invoke("normal_speed", anim_obj.animation["traffic_colision"].length*0.4f);
	}

	public void kick()
	{
		if(!stunt_in_action && !death)
		{
			stunt_in_action = true;
			// AnimationState.length is the clip length at normal speed. At 1.25x a 1 s clip plays
			// in 0.8 s, so the 0.75 s release comes just before it ends.
			anim_obj.animation["kick"].speed = 1.25f;
			anim_obj.animation.Play("kick");
            this.gameObject.GetComponent<sounds>().play_action_sound(0);
			// The hit check is delayed to line up with the blow in the animation, not its start.
			Invoke("ray_cast_kick",0.5f);
			Invoke("done", anim_obj.animation["kick"].length*0.75f);
		}
	}

	public void punch()
	{
		if(!stunt_in_action && !death)
		{
			stunt_in_action = true;
		    anim_obj.animation["punch"].speed = 1.25f;
			anim_obj.animation.Play("punch");
            this.gameObject.GetComponent<sounds>().play_action_sound(1);
			Invoke("ray_cast_punch",0.38f);
			Invoke("done", anim_obj.animation["punch"].length*0.75f);
		}
	}

	public void left_hand_ammo()
	{
		if(!stunt_in_action && !death)
		{
			stunt_in_action = true;
            this.gameObject.GetComponent<sounds>().play_action_sound(2);
			orig_biker.SetActive(false);
            orig_biker_bip.SetActive(false);
            // The shooter must be active before GameObject.Find, which only returns active
            // objects.
            shooter_biker.SetActive(true);
            GameObject.Find(shooter_biker.transform.name + "/biker_fat-01").GetComponent<Renderer>().material.mainTexture = global_variable.biker;
			shooter_biker.animation.Play("axe_left");
			// The axe appears in hand at 0.35 s, the hit check runs at 0.7 s, and the axe goes
			// back at 1.1 s from the start of the move.
			Invoke("active_hand_axe_left",0.35f);
			Invoke("done_from_shooter", shooter_biker.animation["axe_left"].length);
		}
	}

	void active_hand_axe_left()
	{
		hit_ammo_at_back.SetActive(false);
		hit_ammo_at_lhand.SetActive(true);
		Invoke("ray_cast_axe_left",0.35f);
		Invoke("deactive_hand_axe", 0.75f);
	}

	void deactive_hand_axe()
	{
		hit_ammo_at_lhand.SetActive(false);
		hit_ammo_at_rhand.SetActive(false);
		hit_ammo_at_back.SetActive(true);
	}

	public void right_hand_ammo()
	{
		if(!stunt_in_action && !death)
		{
			stunt_in_action = true;
            this.gameObject.GetComponent<sounds>().play_action_sound(2);
			orig_biker.SetActive(false);
            orig_biker_bip.SetActive(false);
            shooter_biker.SetActive(true);
            GameObject.Find(shooter_biker.transform.name +  "/biker_fat-01").GetComponent<Renderer>().material.mainTexture = global_variable.biker;
			shooter_biker.animation.Play("axe_right");
			Invoke("active_hand_axe_right",0.35f);
			Invoke("done_from_shooter", shooter_biker.animation["axe_right"].length);
		}
	}

	void active_hand_axe_right()
	{
		hit_ammo_at_back.SetActive(false);
		hit_ammo_at_rhand.SetActive(true);
		Invoke("ray_cast_axe_right",0.35f);
		Invoke("deactive_hand_axe", 0.75f);
	}

	public void boost_enter()
	{
		if(start_boost)
		{
			start_boost = false;
			anim_obj.animation.Play("boost_enter");
			Invoke ("boost_cont_flag",anim_obj.animation ["boost_enter"].length);
		}
		else if(boost_continuous)
		{
		    this.gameObject.GetComponent<harlay_control>().enable_boost();
			anim_obj.animation.Play("boost");
		}
	}

	void boost_cont_flag()
	{
		boost_continuous = true;
	}

	public void boost_exit()
	{
		// Re-arms the entry clip for the next boost and stops further boost_enter calls from
		// enabling the loop.
		start_boost = true;
		boost_continuous = false;
		anim_obj.animation.Play ("boost_exit");
        this.gameObject.GetComponent<harlay_control>().disable_boost();
		Invoke ("done", anim_obj.animation ["boost_exit"].length);
	}

	void ray_cast_kick()
	{
		if(!death)
		{
			// Only the nearest collider counts, and the direction's length of 5 does not limit the
			// ray. If the nearest collider has another tag, nothing is hit.
			if(Physics.Raycast (new Vector3 (this.transform.position.x, this.transform.position.y+0.25f, this.transform.position.z), Vector3.back * 5f, out hit))
			{
				if(hit.transform.tag == "Enemy")
				{
					if(hit.distance < 0.43)
					{
						hit.transform.GetComponent<enemy_attack>().got_hit();
					}
				}
				else if(hit.transform.tag == "Boss_biker")
				{
					if(hit.distance < 0.48)
					{
						// Against the boss, a kick calls got_shock on this object's parent
						// Bike_rider, not on the object that was hit.
						this.gameObject.transform.parent.GetComponent<Bike_rider>().got_shock(1);
					}
				}
			}
		}
	}

	void ray_cast_punch()
	{
		if(!death)
		{
			// The punch ray points forward, while the kick and right axe rays point back.
			if(Physics.Raycast (new Vector3 (this.transform.position.x, this.transform.position.y+0.25f, this.transform.position.z), Vector3.forward * 5f, out hit))
			{
				if(hit.transform.tag == "Enemy")
				{
					if(hit.distance < 0.5)
					{
						hit.transform.GetComponent<enemy_attack>().got_hit();
					}
				}
				else if(hit.transform.tag == "Boss_biker")
				{
					if(hit.distance < 0.5)
					{
						this.gameObject.transform.parent.GetComponent<Bike_rider>().got_shock(1);
					}
				}
			}
		}
	}

	void ray_cast_axe_left()
	{
		if(!death)
		{
			if(Physics.Raycast (new Vector3 (this.transform.position.x, this.transform.position.y+0.25f, this.transform.position.z), Vector3.forward * 5f, out hit))
			{
				if(hit.transform.tag == "Enemy")
				{
					if(hit.distance < 0.5)
					{
						hit.transform.GetComponent<enemy_attack>().got_axe(3);
					}
				}
				else if(hit.transform.tag == "Boss_biker")
				{
					if(hit.distance < 0.5)
					{
						// An axe hit on the boss goes to the hit object's dirt_bike_movement,
						// unlike the kick and punch.
						hit.transform.GetComponent<dirt_bike_movement>().got_hit();
					}
				}
			}
		}
	}

	void ray_cast_axe_right()
	{
		if(!death)
		{
			if(Physics.Raycast (new Vector3 (this.transform.position.x, this.transform.position.y+0.25f, this.transform.position.z), Vector3.back * 5f, out hit))
			{
				if(hit.transform.tag == "Enemy")
				{
					if(hit.distance < 0.5)
					{
						hit.transform.GetComponent<enemy_attack>().got_axe(3);
					}
				}
				else if(hit.transform.tag == "Boss_biker")
				{
					if(hit.distance < 0.5)
					{
						hit.transform.GetComponent<dirt_bike_movement>().got_hit();
					}
				}
			}
		}
	}

	void normal_speed()
	{
		Time.timeScale = 1;
	}

	void done()
	{
		// Once dead the lock stays set, so every guarded action stays blocked.
		if(!death)
		{
			stunt_in_action = false;
			anim_obj.animation.Play("slow_run");
		}
	}

	void done_from_shooter()
	{
		// Keeps the shooter model in place after death, though Update hides it on levels other
		// than "level_1".
		if(!death)
		{
			stunt_in_action = false;
			shooter_biker.SetActive(false);
   			orig_biker.SetActive(true);
            orig_biker_bip.SetActive(true);
		}
	}
}
