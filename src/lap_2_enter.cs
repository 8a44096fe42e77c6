/*
 * Runs the boss level's intro. While the player is farther than 3 units away, the follow camera
 * turns 25 degrees per second. On arrival, it shows the objective at time scale 0.4 with controls
 * off. start_game then restores control and time, shows the race interface and deactivates this
 * object.
 */
using UnityEngine;

public class lap_2_enter : MonoBehaviour {

	public GameObject player;
	public GameObject race_end_line;
	public GameObject boost_btn;
	public GameObject skip_button;
	public GameObject person;
	public GameObject health_bar;
	public GameObject score;
	public GameObject distance_pile;
	public GameObject Objective_l2;
	EffectManager effect_1;
	public GameObject cam_follow;
	private bool briefing_started;
	void Start () {
		player = GameObject.FindWithTag("Player");
		effect_1 = Objective_l2.gameObject.GetComponent<EffectManager>();
		briefing_started = false;
	}
	
	void Update () {
		// briefing_started makes the briefing start once; deactivating this object in start_game
		// ends the checks.
		if(!briefing_started && Vector3.Distance(transform.position,player.transform.position) < 3.0f){
			at_start();
		}
		else{
			if(!briefing_started){
				cam_follow.transform.localEulerAngles +=new Vector3(0,25*Time.deltaTime,0);
			}
		}
	}
	
	void at_start(){
		briefing_started = true;
		Time.timeScale = 0.4f;
		skip_button.SetActive(true);
		person.SetActive(true);
		Objective_l2.SetActive(true);
		effect_1.Text = "Kill The Boss Biker\n Kill More Deadly Enemy Bikers Before End Line\nOtherWise You Lose";
		player.GetComponent<Bike_rider>().disable_control();
		effect_1.PlayAnimation(0);
		cam_follow.transform.localEulerAngles = Vector3.zero;
		// The 5.5 s delay runs in scaled time, so at 0.4 it lasts about 13.75 real seconds unless
		// at_skip is used.
		Invoke("start_game",5.5f);
	}
	
	public void at_skip(){
		// Cancelling first stops start_game from running a second time when the timer ends.
		CancelInvoke("start_game");
		start_game();
	}
	
	void start_game(){
		skip_button.SetActive(false);
		person.SetActive(false);
		player.GetComponent<Bike_rider>().enable_control();
		Objective_l2.SetActive(false);
		Time.timeScale = 1.0f;
		boost_btn.SetActive(true);
		race_end_line.SetActive(true);
		boost_btn.SetActive(true);
		health_bar.SetActive(true);
		score.SetActive(true);
		distance_pile.SetActive(true);
		gameObject.SetActive(false);

	}
}
