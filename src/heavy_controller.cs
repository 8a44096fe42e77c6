/*
 * Rides the player's heavy bike every frame: while alive, Update reads parent's rigidbody speed,
 * ramps the rear wheel's motor torque by one a frame up to motor_power and, once can_turn is set,
 * turns sideways device tilt into a lean and a z shift of parent held between 0.16 and -3.25. The
 * three public death methods share one death flag, so the first call wins; it stops steering,
 * makes Update brake and schedules the death screen by Invoke. The boost methods only rescale the
 * velocity's length.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the heavy bike as harlay_control drives the harlay one: torque ramp, tilt steering between the
/// lane limits, boost speeds, traffic crashes and the three deaths, with heavy_bike_Actions and the
/// heavy rider's "biker-v3" texture.
/// </summary>
public class heavy_controller : MonoBehaviour {
	
	public GameObject parent; //will get the reference of main game object
	public WheelCollider wheel_r ;
	public GameObject animation_obj;
	private int motor_power;
	public float speed_now;
	/// <summary>
	/// Lane the bike holds: neutral tilt pins parent's z to it, and a lane limit stored here stops
	/// further tilt that way.
	/// </summary>
	private float z_position;
	private bool death;
	public GameObject orig_biker;
	public GameObject rackdoll_obj;
	public GameObject rackdoll_bip;
	public bool is_enabled;
	public bool can_turn;

	public Text death_reason;
	
	void Start () {
		death = false;		
		can_turn = false;

		// With a step of 1 a frame in Update, full torque comes after 75 frames, about 1.25 s at
		// 60 frames a second.
		motor_power = 75;
		z_position = parent.transform.position.z;	//get z index of car

		is_enabled = true;

		animation_obj.animation.Play("start_run");
		Invoke("Change_start_anim",animation_obj.animation["start_run"].length);	
	}

	void Change_start_anim(){
		animation_obj.animation.Play("slow_run");		
	}

	void Update () {	
		
		if(!death){
			// Speed scales the sideways step: at 10 and 1/60 s a frame, 0.15 × 10 / 60 = 0.025
			// units a frame.
			speed_now = parent.rigidbody.velocity.magnitude;			
			
			if (wheel_r.motorTorque < motor_power) 
				wheel_r.motorTorque += 1;

			if(can_turn){
				if(Input.acceleration.x<-0.2f && z_position!=0.16f){

					// Motion goes on to 0.34; the first frame at or past it snaps the bike to
					// 0.16, which z_position then holds.
					if(parent.transform.position.z < 0.34f){
						transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.LerpAngle(transform.eulerAngles.z, 15f, 3f * Time.deltaTime));
						transform.eulerAngles = new Vector3(transform.eulerAngles.x,Mathf.LerpAngle(transform.eulerAngles.y, 85f, 3f * Time.deltaTime) ,transform.eulerAngles.z);
						parent.transform.position+= new Vector3(0,0,0.15f * speed_now* Time.deltaTime);

						z_position = parent.transform.position.z;
					}
					else if(parent.transform.position.z > 0.16f){
						parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y,0.16f);
						z_position = 0.16f;
					}
					
				}
				else if(Input.acceleration.x>0.2f && z_position!=-3.25f){
					if(parent.transform.position.z > -3.4f){
						transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.LerpAngle(transform.eulerAngles.z, -15f, 3f * Time.deltaTime));
						transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.LerpAngle(transform.eulerAngles.y, 95f, 3f * Time.deltaTime),transform.eulerAngles.z);

						parent.transform.position-= new Vector3(0,0,0.15f * speed_now* Time.deltaTime);
						
						z_position = parent.transform.position.z;
					}
					else if(parent.transform.position.z < -3.25f){
						parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y,-3.25f);
						z_position = -3.25f;
					}
					
				}
				else{
					// Parent's z is reset every frame to the held lane, undoing any sideways
					// drift.
					transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.LerpAngle(transform.eulerAngles.y, 90f, 8f * Time.deltaTime), Mathf.LerpAngle(transform.eulerAngles.z, 0f, 5f * Time.deltaTime));
					
					parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y,z_position);
				}
			}
		}
		else{
			// Dead: the brake always beats the motor torque by 100.
			wheel_r.brakeTorque = wheel_r.motorTorque + 100;
		}
		
	}

	void OnTriggerEnter(Collider obj){
		if( obj.transform.tag=="traffic"){
			// During a continuous boost the car is moved 5 units along +x; the crash is reported
			// either way.
			if(gameObject.GetComponent<heavy_bike_Actions>().boost_continuous){
				obj.transform.position += new Vector3(5,0,0);
			}
			parent.GetComponent<Bike_rider>().colide_with_vehcle();
			Handheld.Vibrate ();
		}
	}

	public void death_from_colission(){
		if(!death){			
			death_reason.text = "Avoid Traffic Cars On Your Way";

			GameObject.FindWithTag("health_player").GetComponent<health_handler>().colide_with_traffic();
			death = true;

			animation_obj.animation.Play("death");

			orig_biker.SetActive(false);
			// Activated before the lookup below, since GameObject.Find returns only active
			// objects.
			rackdoll_obj.SetActive(true);			
			
			GameObject.Find(rackdoll_obj.transform.name+"/biker-v3").renderer.material.mainTexture = global_variable.biker;
			GameObject.Find("Main Camera").GetComponent<SmoothFollowCSharp>().target = rackdoll_bip.transform;	// new position
			
			// Invoke counts scaled time, so at 0.5 the 4 s delay below lasts about 8 real seconds.
			Time.timeScale = 0.5f;
			rackdoll_bip.rigidbody.AddForce(8000,5000,0);
							
			gameObject.GetComponent<heavy_bike_Actions>().death = true;
			hide_play_screen();
			gameObject.GetComponent<sounds>().play_action_sound(3);
			Invoke("show_death_screen",4);
		}
	}

	public void death_from_fight(){
		if(!death){			
			// No rackdoll swap, camera change or push here: the rider only plays the death clip.
			death_reason.text = "Keep Safe Distance From Bikers";

			gameObject.GetComponent<sounds>().play_action_sound(4);
			death = true;
			
			animation_obj.animation.Play("death");
			
			Time.timeScale = 0.5f;
			gameObject.GetComponent<heavy_bike_Actions>().death = true;
			hide_play_screen();
			Invoke("show_death_screen",4);
		}
	}

	public void death_from_electric_shock(){
		if(!death){			
			death_reason.text = "Watch-out For Boss Biker With Bat ";

			death = true;
						
			animation_obj.animation.Play("death");
			
			orig_biker.SetActive(false);
			rackdoll_obj.SetActive(true);	
			
			GameObject.Find(rackdoll_obj.transform.name+"/biker-v3").renderer.material.mainTexture = global_variable.biker;
			GameObject.Find("Main Camera").GetComponent<SmoothFollowCSharp>().target = rackdoll_bip.transform;	// new position
			rackdoll_obj.transform.FindChild("biker-v3").GetComponent<Renderer>().material.color = new Color(0.2f,0.2f,0.2f,255/255f);

			rackdoll_bip.rigidbody.AddForce(2500,2500,0);
			
			Time.timeScale = 0.5f;
			
			gameObject.GetComponent<heavy_bike_Actions>().death = true;
			hide_play_screen();
			Invoke("show_death_screen",5);
		}
	}

	void hide_play_screen(){
		GameObject.Find("canvas_handler").GetComponent<play_mode_canvas>().hide_play_mode();
	}

	void show_death_screen(){
		GameObject.Find("canvas_handler").GetComponent<play_mode_canvas>().at_death_of_player();
	}

	public void enable_boost(){
		if(is_enabled){
			// Keeps the direction at length 20; a zero velocity stays zero, so boosting from a
			// standstill does nothing.
			parent.rigidbody.velocity = parent.rigidbody.velocity.normalized * 20;
		}
		else{
			disable_boost();
		}
	}

	public void disable_boost(){
		parent.rigidbody.velocity = parent.rigidbody.velocity.normalized * 10;
	}
			
}
