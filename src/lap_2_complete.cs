/*
 * Handles the finish of the boss level. Each frame it places a progress pointer by the player's
 * distance from the start line. Once the player comes within 3 units of this object, it takes away
 * control, slows the bike in two stages and stops it. The stop clips are then chained by Invoke on
 * their lengths into race_over. race_over picks the result from the enemy count and the boss
 * state, and 1.5 seconds later time is frozen and audio muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class lap_2_complete : MonoBehaviour {
	
	public GameObject player;
	public GameObject heavy;
	public GameObject harlay;
	private bool game_ended;
	private bool player_flag;
	public GameObject start_line;
	public GameObject canvas_handler;
	public GameObject play_cat;
	public GameObject boost;
	public GameObject lap_over;
	public Text game_over_msg;
	private bool stop_started;
	public GameObject boss;
	public GameObject distance_pile;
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
		// The pointer's local y runs from 0 at the start line to 400 at this object. With 200
		// units between them and 50 covered, it sits at 0.25 × 400 = 100. Both distances are
		// straight lines.
		pointer_y = (distance_covered/total_distance)*100*4;
		pointer.transform.localPosition = new Vector3(pointer.transform.localPosition.x,pointer_y,pointer.transform.localPosition.z);

		// game_ended makes this setup run once. After that, the else branch brakes the bike on
		// every later frame.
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
				// heavy brakes by 6.75 units/s² above 2.5 units/s and by 7.5 below that, so 10
				// units/s falls to 2.5 in about 1.1 seconds. Clearing ist_break keeps the first
				// stage from resuming.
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
					// stop_started limits the stop sequence to a single start.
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
				// harlay brakes more gently, by 4.0 and then 4.25 units/s².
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
	/// Any enemy still alive means a loss. Otherwise the boss must be inactive for Level_3 to be
	/// set in PlayerPrefs.
	/// </summary>
	void race_over(){
		lap_over.SetActive(true);
		Invoke("invoked_func",1.5f);
		if(enemy_movement.total_enemy > 0){
			game_over_msg.text = "You Loose Because Enemy Bikers Are Still Alive";
		}
		else{
			if(boss.activeInHierarchy){
				game_over_msg.text = "You Loose Because Boss Is Still Alive";
				AdsManager.SharedObject().ShowUnityADS();
			}
			else{
				PlayerPrefs.SetInt("Level_3",1);
				game_over_msg.text = "LEVEL COMPLETE";
				AdsManager.SharedObject().ShowAdmobInterstitial();
			}
		}
		AdsManager.SharedObject().ShowBanner();
	}
	
	/// <summary>
	/// With the time scale at 0, Invoke timers that are still pending no longer fire.
	/// </summary>
	void invoked_func(){
		Time.timeScale = 0;
		AudioListener.volume = 0;
	}
}
