/*
 * Drives the player's bike each frame: the rear wheel's motor torque ramps up to a cap, phone tilt
 * leans the rider and slides the parent object along z between end stops, and a neutral tilt eases
 * the lean back and pins the last z. Traffic trigger contacts are passed to the parent's
 * Bike_rider. Each death method runs only for the first death: it sets a shared flag that switches
 * Update to braking, halves the time scale, hides the play UI and schedules the death screen. The
 * boost methods rescale the parent's velocity.
 */
using UnityEngine;
using UnityEngine.UI;

public class harlay_control : MonoBehaviour {
	
	public GameObject parent; //will get the reference of main game object
	public WheelCollider wheel_r ;
	public GameObject animation_obj;
	private int motor_power;
	public float speed_now;
	/// <summary>
	/// Lateral z the bike is held at while tilt is neutral; it follows the bike while steering and
	/// is pinned to 0.16 or -3.25 at the end stops.
	/// </summary>
	private float z_position;
	/// <summary>
	/// Once true, Update brakes instead of steering and every death method returns at once, so only
	/// the first death runs.
	/// </summary>
	private bool death;
	public GameObject orig_biker;
	public GameObject rackdoll_obj;
	public GameObject rackdoll_bip;
	public bool is_enabled;
	/// <summary>
	/// Set false in Start and never set true here, so steering stays off until something else sets
	/// it.
	/// </summary>
	public bool can_turn;

	public Text death_reason;
	
	// Use this for initialization
	void Start () {
		death = false;		
		can_turn = false;

		motor_power = 75;
		z_position = parent.transform.position.z;	//get z index of car

		is_enabled = true;

		animation_obj.animation.Play("start_run");
		Invoke("Change_start_anim",animation_obj.animation["start_run"].length);	
	}

	void Change_start_anim(){
		animation_obj.animation.Play("slow_run");		
	}

	// Update is called once per frame
	void Update () {	
		
		if(!death){
			speed_now = parent.rigidbody.velocity.magnitude;			
			
			// Adds 1 per frame, so from 0 the torque reaches 75 after 75 frames, sooner in real
			// time at higher frame rates.
			if (wheel_r.motorTorque < motor_power) 
				wheel_r.motorTorque += 1;

			
			
				if(can_turn){
					if(Input.acceleration.x<-0.2f && z_position!=0.16f){

						if(parent.transform.position.z < 0.34f){
							// LerpAngle with t = 3 * deltaTime closes about 5% of the gap per
							// frame at 60 fps, easing roll toward 15 and yaw toward 85.
							transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.LerpAngle(transform.eulerAngles.z, 15f, 3f * Time.deltaTime));
							transform.eulerAngles = new Vector3(transform.eulerAngles.x,Mathf.LerpAngle(transform.eulerAngles.y, 85f, 3f * Time.deltaTime) ,transform.eulerAngles.z);
							// The sideways step scales with forward speed: at 10 units/s and 60
							// fps it is 0.15 * 10 / 60 = 0.025 per frame.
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
						// Neutral tilt eases yaw back to 90 and roll to 0 faster than the lean
						// rates, and rewriting z every frame keeps the bike in its lane.
						transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.LerpAngle(transform.eulerAngles.y, 90f, 8f * Time.deltaTime), Mathf.LerpAngle(transform.eulerAngles.z, 0f, 5f * Time.deltaTime));
						
						parent.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y,z_position);
					}
				}
		}
		else{
			wheel_r.brakeTorque = wheel_r.motorTorque + 100;
		}
		
	}

	void OnTriggerEnter(Collider obj){
		if( obj.transform.tag=="traffic"){
			if(gameObject.GetComponent<harlay_bike_Actions>().boost_continuous){
				// While a boost is continuous the car is shifted 5 units along x, and the
				// collision is still reported.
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
			rackdoll_obj.SetActive(true);			
			
			GameObject.Find(rackdoll_obj.transform.name+"/biker_fat-01").renderer.material.mainTexture = global_variable.biker;
			GameObject.Find("Main Camera").GetComponent<SmoothFollowCSharp>().target = rackdoll_bip.transform;	// new position
			
			// Invoke runs on scaled time, so at timeScale 0.5 the 4 second delay below lasts 8
			// real seconds.
			Time.timeScale = 0.5f;
			rackdoll_bip.rigidbody.AddForce(8000,5000,0);
							
			gameObject.GetComponent<harlay_bike_Actions>().death = true;
			hide_play_screen();
			gameObject.GetComponent<sounds>().play_action_sound(3);
			Invoke("show_death_screen",4);
		}
	}

	public void death_from_fight(){
		if(!death){			
			death_reason.text = "Keep Safe Distance From Bikers";

			gameObject.GetComponent<sounds>().play_action_sound(4);
			death = true;
			
			animation_obj.animation.Play("death");
			
			Time.timeScale = 0.5f;
			gameObject.GetComponent<harlay_bike_Actions>().death = true;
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
			
			GameObject.Find(rackdoll_obj.transform.name+"/biker_fat-01").renderer.material.mainTexture = global_variable.biker;
			GameObject.Find("Main Camera").GetComponent<SmoothFollowCSharp>().target = rackdoll_bip.transform;	// new position
			rackdoll_obj.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.color = new Color(0.2f,0.2f,0.2f,255/255f);

			rackdoll_bip.rigidbody.AddForce(2500,2500,0);
			
			Time.timeScale = 0.5f;
			
			gameObject.GetComponent<harlay_bike_Actions>().death = true;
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
			// Keeps the direction and sets the speed to 20; a stationary bike stays still because
			// a zero vector normalizes to zero.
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
