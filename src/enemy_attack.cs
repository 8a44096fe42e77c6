/*
 * Runs one enemy biker's close-range combat: it watches for the player beside it, attacks, takes
 * damage and dies. Setup happens 0.2 s after Start and picks one of two rider models (heavy or
 * harlay) from the emeny_selection flag. Setup also sizes health from player_danger_mode and gives
 * the rider ammo above level 2. Update casts a short ray sideways each frame. A hit starts a kick,
 * punch or axe throw, and the rest is timed with Invoke. The flags stunt_in_action and
 * got_hit_from_player stop a new attack while one is running or while the rider is stunned.
 * got_hit and got_axe lower health, swap in fading materials, and play the stun or death with a
 * camera effect.
 */
using UnityEngine;

public class enemy_attack : MonoBehaviour 
{
	/// <summary>
	/// The two rider models and their matching shooter models. Only one pair is used for a given
	/// enemy, chosen in invoked_start.
	/// </summary>
	public GameObject heavy, harlay, heavy_shooter, harlay_shooter;
	/// <summary>
	/// The main model's rider mesh and Bip01 skeleton. They are hidden while the shooter model
	/// plays an axe throw, then shown again.
	/// </summary>
	private GameObject orig_biker, orig_biker_bip;
	
	private GameObject anim_obj, anim_obj_shooter;
	
	public GameObject cam;
	
	/// <summary>
	/// Only got_hit_from_player has an initialiser, but C# sets the other bools to false by default
	/// as well.
	/// </summary>
	private bool player_side, player_type, stunt_in_action, got_hit_from_player = false;
	
	private RaycastHit hit;
	
	public int health;
	
	public Material[] mat;
	private Texture bike_texture, biker_texture;
	
	/// <summary>
	/// The ammo objects picked for the current danger mode. They are shown one at a time: on the
	/// back at rest, then in one hand during a throw.
	/// </summary>
	private GameObject hit_ammo_at_back, hit_ammo_at_lhand, hit_ammo_at_rhand;
	public GameObject[] ammo_at_back, ammo_in_lhand, ammo_in_rhand;
	
	/// <summary>
	/// Alpha taken off the rider per point of damage, equal to 1/health at setup.
	/// </summary>
	private float dec_alpha;
	/// <summary>
	/// False until the first hit. That hit swaps in the fade materials, and only later hits lower
	/// alpha.
	/// </summary>
	private bool ist_hit;
	/// <summary>
	/// -1 means the rider only kicks and punches. From 0 up it picks the axe set, the axe damage
	/// and, at setup, the health.
	/// </summary>
	private int player_danger_mode = -1;
	/// <summary>
	/// Ammo objects indexed like ammo_at_back. One is switched on at setup for the current mode.
	/// </summary>
	public GameObject[] ammo_orig_player;
	
	// Use this for initialization
	void Awake () 
	{
		player_danger_mode = -1;
	}
	
	public void Start()
	{
		// Invoke counts scaled time, so under a slowed Time.timeScale the setup delay runs longer
		// in real seconds.
		Invoke("invoked_start", 0.2f);
	}
	
	void invoked_start()
	{
		stunt_in_action = false;
		got_hit_from_player = false;
		
		if(global_variable.level>2)
		{
			// With the start value of -1 this gives (−1+2)*3 = 3. After deaths have raised the
			// mode, a later setup gives 6, then 9.
			health = (player_danger_mode+2)*3;
			
			if(gameObject.GetComponent<emeny_selection>().player_type)
			{
				anim_obj = heavy;
				anim_obj_shooter = heavy_shooter;
			
				// GameObject.Find only finds active objects. The shooter is switched on just long
				// enough to copy the main rider's texture onto it, then switched off.
				anim_obj_shooter.SetActive(true);
				GameObject.Find(anim_obj_shooter.transform.name+"/biker-v3").GetComponent<Renderer>().material.mainTexture = 
					GameObject.Find(heavy.transform.name+"/biker-v3").GetComponent<Renderer>().material.mainTexture;
				anim_obj_shooter.SetActive(false);
				
				orig_biker = GameObject.Find(heavy.transform.name+"/biker-v3");
				orig_biker_bip = GameObject.Find(heavy.transform.name+"/Bip01");
			}
			else
			{
				anim_obj = harlay;
				anim_obj_shooter = harlay_shooter;
			
				anim_obj_shooter.SetActive(true);
				GameObject.Find(anim_obj_shooter.transform.name+"/biker_fat-01").GetComponent<Renderer>().material.mainTexture = 
					GameObject.Find(harlay.transform.name+"/biker_fat-01").GetComponent<Renderer>().material.mainTexture;
				anim_obj_shooter.SetActive(false);
				
				orig_biker = GameObject.Find(harlay.transform.name+"/biker_fat-01");
				orig_biker_bip = GameObject.Find(harlay.transform.name+"/Bip01");
			}
			
			// The heavy rider reads the ammo arrays at index player_danger_mode. The other rider
			// reads two slots later, so mode 0 uses index 0 or index 2.
			if(player_danger_mode>=0)
			{
				if(hit_ammo_at_back!=null)
					hit_ammo_at_back.SetActive(false);
				if(gameObject.GetComponent<emeny_selection>().player_type)
				{
					ammo_orig_player[player_danger_mode].SetActive(true);
					hit_ammo_at_back = ammo_at_back[player_danger_mode];
					hit_ammo_at_lhand = ammo_in_lhand[player_danger_mode];
					hit_ammo_at_rhand = ammo_in_rhand[player_danger_mode];
				}
				else
				{
					ammo_orig_player[player_danger_mode+2].SetActive(true);
					hit_ammo_at_back = ammo_at_back[player_danger_mode+2];
					hit_ammo_at_lhand = ammo_in_lhand[player_danger_mode+2];
					hit_ammo_at_rhand = ammo_in_rhand[player_danger_mode+2];
				}
				hit_ammo_at_back.SetActive(true);
			}
				
		}
		else
		{
			health = 3;
			
			if(gameObject.GetComponent<emeny_selection>().player_type)
			{
				anim_obj = heavy;
			}
			else
			{
				anim_obj = harlay;
			}
		}
		
		// The sign of z gives the player's side. That side decides the ray direction and attack:
		// z>0 casts backward (kick or right axe), otherwise forward (punch or left axe).
		if(transform.position.z>0)
			player_side = true;
		else
			player_side = false;
		
		
		// Health here is at least 3, so the division never hits zero. For example, health 3 gives
		// dec_alpha ≈ 0.333.
		dec_alpha = 1/(float)health;
		ist_hit = false;
	}
	
	void Update()
	{
		// A dead rider (health 0 or less) stops looking for targets.
		if(health>0)
		{
			if(player_danger_mode>=0)
			{
				if(player_side)
				{
					// The ray starts 0.25 above the pivot. A direction's length doesn't limit
					// Physics.Raycast, so only the 0.4 distance check keeps attacks close range.
					if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z),Vector3.back * 5,out hit))
					{
						if(hit.transform.tag=="Player" && hit.distance<0.4f)
						{
							right_hand_ammo();
						}
					}
				}
				else
				{
					if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), Vector3.forward * 5, out hit))
					{
						if(hit.transform.tag=="Player" && hit.distance<0.4f)
						{
							left_hand_ammo();
						}
					}
				}
			}
			else
			{
				if(player_side)
				{
					if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), Vector3.back * 5, out hit))
					{
						if(hit.transform.tag=="Player" && hit.distance<0.4f)
						{
							kick();
						}
					}
				}
				else
				{
					if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), Vector3.forward * 5, out hit))
					{
						if(hit.transform.tag=="Player" && hit.distance<0.4f)
						{
							punch();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Starts the kick only when no stunt is running and the rider isn't stunned. The sound plays
	/// with a delay because play_action_sound delays clips 0 and 1 by 0.35 s. Damage is checked 0.5
	/// s in, near the point of impact, rather than at the start.
	/// </summary>
	void kick()
	{
		if(!stunt_in_action && !got_hit_from_player)
		{	
			stunt_in_action = true;
			anim_obj.animation["kick"].speed = 1.25f;
			anim_obj.animation.Play("kick");
			
			gameObject.GetComponent<sound_enemy>().play_action_sound(0);
			
			Invoke("raycast_for_kick", 0.5f);
			
			Invoke("done",anim_obj.animation["kick"].length*1.0f);
		}
	}
	
	/// <summary>
	/// Works like kick but on the forward side, with the damage check 0.38 s in.
	/// </summary>
	void punch()
	{
		if(!stunt_in_action && !got_hit_from_player)
		{	
			stunt_in_action = true;
			anim_obj.animation["punch"].speed = 1.25f;
			anim_obj.animation.Play("punch");
			
			gameObject.GetComponent<sound_enemy>().play_action_sound(1);
			
			Invoke("raycast_for_punch", 0.38f);
			
			Invoke("done", anim_obj.animation["punch"].length*1.0f);
		}
	}
	
	/// <summary>
	/// Swaps the main model for the shooter model and plays the throw. At 0.35 s the axe moves from
	/// back to left hand. It is checked against the player at 0.70 s and returned to the back at
	/// 1.10 s. The normal model comes back after 1.5 times the clip length.
	/// </summary>
	void left_hand_ammo()
	{
		if(!stunt_in_action && !got_hit_from_player)
		{
			stunt_in_action = true;
			orig_biker.SetActive(false);orig_biker_bip.SetActive(false);
			
			anim_obj_shooter.SetActive(true);
			hit_ammo_at_back.SetActive(true);
			anim_obj_shooter.animation.Play("axe_left");
			Invoke("active_hand_axe_left",0.35f);
			
			Invoke("done_from_shooter",anim_obj_shooter.animation["axe_left"].length*1.5f);
		}
	}
	/// <summary>
	/// The ray cast and the return of the axe are counted from this call, so they fall 0.35 s and
	/// 0.75 s after it.
	/// </summary>
	void active_hand_axe_left()
	{
		hit_ammo_at_back.SetActive(false);
		hit_ammo_at_lhand.SetActive(true);
		Invoke("ray_cast_axe_left", 0.35f);
		Invoke("deactive_hand_axe",0.75f);
	}
	/// <summary>
	/// Clears both hands, so the left and right sequences can share it.
	/// </summary>
	void deactive_hand_axe()
	{
		hit_ammo_at_lhand.SetActive(false);
		hit_ammo_at_rhand.SetActive(false);
		hit_ammo_at_back.SetActive(true);
	}
	
	/// <summary>
	/// Same timeline as left_hand_ammo, but the axe goes to the right hand and the ray points
	/// backward.
	/// </summary>
	void right_hand_ammo()
	{
		if(!stunt_in_action && !got_hit_from_player)
		{
			stunt_in_action = true;
			
			orig_biker.SetActive(false);orig_biker_bip.SetActive(false);
		
			anim_obj_shooter.SetActive(true);
			anim_obj_shooter.animation.Play("axe_right");
			Invoke("active_hand_axe_right",0.35f);
			
			Invoke("done_from_shooter",anim_obj_shooter.animation["axe_right"].length*1.5f);
		}
	}
	
	void active_hand_axe_right()
	{
		hit_ammo_at_back.SetActive(false);
		hit_ammo_at_rhand.SetActive(true);
		Invoke("ray_cast_axe_right", 0.35f);
		Invoke("deactive_hand_axe",0.75f);
	}
	/// <summary>
	/// Ends an axe sequence. It restores the main rider before done, which starts slow_run on the
	/// main model.
	/// </summary>
	void done_from_shooter()
	{
		anim_obj_shooter.SetActive(false);
		orig_biker.SetActive(true);orig_biker_bip.SetActive(true);
		
		done();
	}
	
	/// <summary>
	/// Does nothing once the rider is dead, so a pending done can't override the death animation.
	/// It also resets Time.timeScale to 1.
	/// </summary>
	void done()
	{
		if(health>0)
		{
			Time.timeScale = 1;
			stunt_in_action = false;
			anim_obj.animation.Play("slow_run");
		}
	}
	
	/// <summary>
	/// Repeats the trigger ray at impact time. The player is only damaged if still within 0.4 and
	/// this rider wasn't stunned in the meantime.
	/// </summary>
	void raycast_for_kick()
	{
		if(!got_hit_from_player)
		{
			if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z),Vector3.back * 5,out hit))
			{
				if(hit.transform.tag=="Player" && hit.distance<0.4f)
				{
					cam.animation.Play("got_hit");
					Handheld.Vibrate();
					hit.transform.GetComponent<Bike_rider>().got_hit();
				}
			}
		}
	}
	
	void raycast_for_punch()
	{
		if(!got_hit_from_player)
		{
			if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), Vector3.forward * 5,out hit))
			{
				// The punch needs a slightly closer player (0.35) than the 0.4 that started it.
				if(hit.transform.tag=="Player" && hit.distance<0.35f)
				{
					cam.animation.Play("got_hit");
					Handheld.Vibrate();
					hit.transform.GetComponent<Bike_rider>().got_hit();
				}
			}
		}
	}
	
	void ray_cast_axe_left()
	{
		if(!got_hit_from_player)
		{
			if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z), Vector3.forward * 5,out hit))
			{
				if(hit.transform.tag=="Player" && hit.distance<0.4f)
				{
					cam.animation.Play("got_hit");
					Handheld.Vibrate();
					// Axe damage grows with the mode: mode 0 deals 2, mode 1 deals 4.
					hit.transform.GetComponent<Bike_rider>().got_hand_ammo((player_danger_mode+1)*2);
				}
			}
		}
	}
	
	void ray_cast_axe_right()
	{
		if(!got_hit_from_player)
		{
			if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y+0.25f, transform.position.z),Vector3.back * 5,out hit))
			{
				if(hit.transform.tag=="Player" && hit.distance<0.4f)
				{
					cam.animation.Play("got_hit");
					Handheld.Vibrate();
					hit.transform.GetComponent<Bike_rider>().got_hand_ammo((player_danger_mode+1)*2);
				}
			}
		}	
	}
	
	
	
	/// <summary>
	/// Takes one point of health. Above level 2 it first cancels any axe throw and brings back the
	/// main model. The pending ray checks then do nothing because got_hit_from_player is set,
	/// unless the rider died.
	/// </summary>
	public void got_hit()
	{
		health-=1;
		
		if(global_variable.level>2)
		{
			orig_biker.SetActive(true);orig_biker_bip.SetActive(true);
			anim_obj_shooter.SetActive(false);
			CancelInvoke("done_from_shooter");
			stunt_in_action = false;
		}
		
		if(!ist_hit)
		{
			// Copies the current bike and rider textures into the shared fade materials. Slots 0/1
			// are used for the z>0 side and 2/3 for the other, with the rider in 0/2 and the bike
			// in 1/3.
			ist_hit = true;
			
			if(gameObject.GetComponent<emeny_selection>().player_type)
			{
				if(player_side)
				{
					bike_texture = heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture;
					biker_texture = heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture;
					
					mat[1].mainTexture = bike_texture;
					mat[0].mainTexture = biker_texture;

					heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[1];
					heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[0];
				}
				else
				{
					bike_texture = heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture;
					biker_texture = heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture;
					
					mat[3].mainTexture = bike_texture;
					mat[2].mainTexture = biker_texture;

					heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[3];
					heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[2];
				}
			}
			else
			{
				if(player_side)
				{
					bike_texture = harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.mainTexture;
					biker_texture = harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.mainTexture;
					
					mat[1].mainTexture = bike_texture;
					mat[0].mainTexture = biker_texture;

					harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[1];
					harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[0];
				}
				else
				{
					bike_texture = harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.mainTexture;
					biker_texture = harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.mainTexture;
					
					mat[3].mainTexture = bike_texture;
					mat[2].mainTexture = biker_texture;

					harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[3];
					harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[2];
				}
			}
		}
		else
		{
			if(gameObject.GetComponent<emeny_selection>().player_type)
			{
				// The alpha is read from the bike and written to both meshes, so bike and rider
				// fade together. For health 3 and alpha 1, the second hit gives about 0.667.
				float alpha = heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.color.a;
				alpha-=dec_alpha;
				
				heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
				heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
			}
			else
			{				
				float alpha = harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.color.a;
				alpha-=dec_alpha;
				
				harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
				harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
			}
		}
		
		if(health<1)
		{
			gameObject.GetComponent<sound_enemy>().play_action_sound(3);
			
			if(global_variable.level>2)
			{
				// The raised mode only takes effect the next time invoked_start runs, raising
				// health and switching to axe attacks.
				++player_danger_mode;
			}
			
			gameObject.GetComponent<enemy_movement>().death = true;
			anim_obj.animation.Play("death");
			
			cam.GetComponent<SmoothFollowCSharp>().look_at = false;
			Time.timeScale = 0.50f;
			if(player_side)
			{
				cam.animation.Play("left_enemy_die");
			}
			else
			{
				cam.animation.Play("right_enemy_die");
			}
			// Both sides are timed by the right-side clip's length. Time runs at 0.5, so the wait
			// is twice as long in real time.
			Invoke("cam_normal",cam.animation["right_enemy_die"].length);
		}
		else
		{
			gameObject.GetComponent<sound_enemy>().play_action_sound(2);
			
			// Blocks new attacks until again_stable.
			got_hit_from_player = true;
			anim_obj.animation.Play("unstable");
			
			// Cancelling first means repeated hits restart the stun timer instead of ending it
			// early.
			CancelInvoke("again_stable");
			Invoke("again_stable",anim_obj.animation["unstable"].length*1.75f);
		}
		
	}
	
	
	/// <summary>
	/// Same as got_hit but takes the given damage, and fades by dec_alpha times damage. For
	/// example, health 6 gives dec_alpha 1/6, so an axe of 2 removes 2/6 alpha.
	/// </summary>
	public void got_axe(int damage)
	{
		health-=damage;
		
		if(global_variable.level>2)
		{
			orig_biker.SetActive(true);orig_biker_bip.SetActive(true);
			anim_obj_shooter.SetActive(false);
			CancelInvoke("done_from_shooter");
			stunt_in_action = false;
		}
		
		if(!ist_hit)
		{
			ist_hit = true;
			
			if(gameObject.GetComponent<emeny_selection>().player_type)
			{
				if(player_side)
				{
					bike_texture = heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture;
					biker_texture = heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture;
					
					mat[1].mainTexture = bike_texture;
					mat[0].mainTexture = biker_texture;

					heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[1];
					heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[0];
				}
				else
				{
					bike_texture = heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture;
					biker_texture = heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture;
					
					mat[3].mainTexture = bike_texture;
					mat[2].mainTexture = biker_texture;

					heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[3];
					heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[2];
				}
			}
			else
			{
				if(player_side)
				{
					bike_texture = harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.mainTexture;
					biker_texture = harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.mainTexture;
					
					mat[1].mainTexture = bike_texture;
					mat[0].mainTexture = biker_texture;

					harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[1];
					harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[0];
				}
				else
				{
					bike_texture = harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.mainTexture;
					biker_texture = harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.mainTexture;
					
					mat[3].mainTexture = bike_texture;
					mat[2].mainTexture = biker_texture;

					harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[3];
					harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[2];
				}
			}
		}
		else
		{
			if(gameObject.GetComponent<emeny_selection>().player_type)
			{
				float alpha = heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.color.a;
				alpha-=(dec_alpha*damage);
				
				heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
				heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
			}
			else
			{				
				float alpha = harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.color.a;
				alpha-=(dec_alpha*damage);
				
				harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
				harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.color = new Color(1,1,1, alpha);
			}
		}
		
		if(health<1)
		{
			gameObject.GetComponent<sound_enemy>().play_action_sound(3);
			
			if(global_variable.level>2)
			{
				++player_danger_mode;
			}
			
			gameObject.GetComponent<enemy_movement>().death = true;
			anim_obj.animation.Play("death");
			
			cam.GetComponent<SmoothFollowCSharp>().look_at = false;
			Time.timeScale = 0.50f;
			if(player_side)
			{
				cam.animation.Play("left_enemy_die");
			}
			else
			{
				cam.animation.Play("right_enemy_die");
			}
			Invoke("cam_normal",cam.animation["right_enemy_die"].length);
		}
		else
		{
			gameObject.GetComponent<sound_enemy>().play_action_sound(2);
			
			got_hit_from_player = true;
			anim_obj.animation.Play("unstable");
			
			CancelInvoke("again_stable");
			Invoke("again_stable",anim_obj.animation["unstable"].length*1.75f);
		}
		
	}
	
	/// <summary>
	/// Undoes the death slow-motion and gives the camera back its look-at.
	/// </summary>
	void cam_normal()
	{
		Time.timeScale = 1;
		cam.GetComponent<SmoothFollowCSharp>().look_at = true;
	}
	
	/// <summary>
	/// Ends the stun only if the rider is still alive.
	/// </summary>
	void again_stable()
	{
		if(health>0)
		{
			got_hit_from_player = false;
			anim_obj.animation.Play("slow_run");
		}
	}
	
	/// <summary>
	/// Sets game time to 35 %. done or cam_normal sets it back to 1.
	/// </summary>
	void slow_motion()
	{
		Time.timeScale = 0.35f;
	}
}
