/*
 * Handles the finish of the level that unlocks Level_2. Each frame it moves a progress pointer
 * along with the player's distance from the start line. Within 3 units of this object, it removes
 * control and boost, then brakes the bike in two stages to a standstill. The stop_run and stop
 * clips then play in turn, chained by Invoke on their lengths, before race_over shows the result
 * and a later call freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class lap_complete : MonoBehaviour {

	public GameObject player;
	public GameObject heavy;
	public GameObject harlay;
	private bool game_ended;
	public bool player_flag;
	public GameObject canvas_handler;
	public GameObject play_cat;
	public GameObject boost;
	public GameObject lap_over;
	public Text game_over_msg;
	private bool stop_started;
	public GameObject distance_pile;
	public GameObject start_line;
	public GameObject pointer;
	private float total_distance;
	private float distance_covered;
	private float pointer_y;
	private bool ist_break;
	void Start () {
		game_ended = false;
		stop_started = false;
		player = GameObject.FindWithTag("Player");
		if(heavy.activeInHierarchy){
			player_flag = true;
		}
		else{
			player_flag = false;
		}
		ist_break = true;
	}
	void Update () {

		total_distance = Vector3.Distance(transform.position,start_line.transform.position);
		distance_covered = Vector3.Distance(start_line.transform.position,player.transform.position);
		// The pointer's y goes from 0 at the start line to 400 here. For example, 30 units covered
		// out of 120 gives 0.25 × 400 = 100.
		pointer_y = (distance_covered/total_distance)*100*4;
		pointer.transform.localPosition = new Vector3(pointer.transform.localPosition.x,pointer_y,pointer.transform.localPosition.z);

		// game_ended lets this setup run on one frame only. Every frame after that goes to the
		// braking branch.
		if(Vector3.Distance(transform.position,player.transform.position) < 3.0f && !game_ended){
			boost.SetActive(false);
			distance_pile.SetActive(false);
			player.GetComponent<Bike_rider>().disable_control();
			player.GetComponent<Bike_rider>().boost_exit();
			game_ended = true;
			play_cat.SetActive(false);
			canvas_handler.SetActive(false);
			if(player_flag){
				heavy.transform.parent.GetComponent<heavy_controller>().enabled = false;
				heavy.animation.Play("rear_wheel_to_stop");
			}
			else{
				harlay.transform.parent.GetComponent<harlay_control>().enabled = false;
				harlay.animation.Play("stunt_3");
			}
		}
		else if(game_ended){
			if(player_flag){
				// heavy loses 6.75 units/s² of speed above 2.5 units/s and 7.5 below it, so 8
				// units/s drops to 2.5 in about 0.8 seconds. ist_break is then cleared for good.
				if(player.rigidbody.velocity.magnitude > 2.5f && ist_break){
					float scaler = player.rigidbody.velocity.magnitude;
					scaler = scaler - 6.75f*Time.deltaTime;
					player.rigidbody.velocity = player.rigidbody.velocity.normalized*scaler;
				}
				else if(player.rigidbody.velocity.magnitude > 0.5f && !stop_started){
					ist_break = false;
					float scaler = player.rigidbody.velocity.magnitude;
					scaler = scaler - 7.50f*Time.deltaTime;
					player.rigidbody.velocity = player.rigidbody.velocity.normalized*scaler;
				}
				else{
					// stop_started makes the stop sequence start only once, even though Update
					// keeps reaching this branch.
					if(!stop_started){
						stop_started = true;
						player.rigidbody.velocity = player.rigidbody.velocity.normalized*0;
						player.rigidbody.isKinematic = true;
						if(player_flag){
							heavy.animation.Play("stop_run");
							Invoke("left_bike_anim",heavy.animation["stop_run"].length);
						}
						else{
							harlay.animation.Play("stop_run");
							Invoke("left_bike_anim",harlay.animation["stop_run"].length);
						}
					}
				}
			}
			else{
				// harlay uses gentler rates of 4.0 and 4.25 units/s².
				if(player.rigidbody.velocity.magnitude > 2.5f && ist_break){
					float scaler = player.rigidbody.velocity.magnitude;
					scaler = scaler - 4.00f*Time.deltaTime;
					player.rigidbody.velocity = player.rigidbody.velocity.normalized*scaler;
				}
				else if(player.rigidbody.velocity.magnitude > 0.5f && !stop_started){
					ist_break = false;
					float scaler = player.rigidbody.velocity.magnitude;
					scaler = scaler - 4.25f*Time.deltaTime;
					player.rigidbody.velocity = player.rigidbody.velocity.normalized*scaler;
				}
				else{
					if(!stop_started){
						stop_started = true;
						player.rigidbody.velocity = player.rigidbody.velocity.normalized*0;
						player.rigidbody.isKinematic = true;
						if(player_flag){
							heavy.animation.Play("stop_run");
							Invoke("left_bike_anim",heavy.animation["stop_run"].length);
						}
						else{
							harlay.animation.Play("stop_run");
							Invoke("left_bike_anim",harlay.animation["stop_run"].length);
						}
					}
				}
			}
		}
	}

	void left_bike_anim(){
		if(player_flag){
			heavy.animation.Play("stop");
			Invoke("race_over",heavy.animation["stop"].length);
		}
		else{
			harlay.animation.Play("stop");
			Invoke("race_over",harlay.animation["stop"].length);
		}
	}

	/// <summary>
	/// An enemy still alive means a loss. Otherwise Level_2 is set to 1 in PlayerPrefs and the
	/// level counts as complete.
	/// </summary>
	void race_over(){
		lap_over.SetActive(true);
		Invoke("invoked_func",1.5f);
		if(enemy_movement.total_enemy > 0){
			game_over_msg.text = "YOU LOOSE BECAUSE ENEMY BIKERS ARE STILL ALIVE";
			AdsManager.SharedObject().ShowUnityADS();
		}
		else{
			PlayerPrefs.SetInt("Level_2",1);
			game_over_msg.text = "LEVEL COMPLETE";
			AdsManager.SharedObject().ShowAdmobInterstitial();
		}
		AdsManager.SharedObject().ShowBanner();
	}

	/// <summary>
	/// Runs 1.5 seconds after race_over. A time scale of 0 halts scaled timers and physics, and the
	/// listener volume of 0 silences all audio.
	/// </summary>
	void invoked_func(){
		Time.timeScale = 0;
		AudioListener.volume = 0;
	}
}
