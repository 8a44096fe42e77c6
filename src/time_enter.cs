/*
 * Runs the first level's intro. The follow camera spins 25 degrees per second until the player
 * comes within 3 units. The briefing then shows at time scale 0.4 with the rider's controls
 * disabled. start_game, reached by timer or by at_skip, brings back control, normal time and the
 * race interface, then deactivates this object.
 */
using UnityEngine;

public class time_enter : MonoBehaviour {


	public GameObject player;
	public GameObject race_end_line;
	public GameObject health_bar;
	public GameObject person;
	public GameObject distance_pile;
	public GameObject boost_btn;
	public GameObject score;
	public GameObject skip_button;
	public GameObject Objective_l1;
	EffectManager effect_1;
	public GameObject cam_follow;
	private bool briefing_started;
	void Start () {
		player = GameObject.FindWithTag("Player");
		effect_1 = Objective_l1.gameObject.GetComponent<EffectManager>();
		briefing_started = false;
	}

	void Update () {
		// briefing_started keeps at_start and its Invoke from repeating every frame while the player
		// is in range; this object deactivates itself in start_game.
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
		Objective_l1.SetActive(true);
		effect_1.Text = "Use Ramps To Gain Extra Distance \n\nKill All Enemy Bikers Before End Point.\n OtherWise You Lose";
		player.GetComponent<Bike_rider>().disable_control();
		effect_1.PlayAnimation(0);
		cam_follow.transform.localEulerAngles = Vector3.zero;
		// At time scale 0.4 this 5.5 s scaled delay lasts about 13.75 real seconds.
		Invoke("start_game",5.5f);
	}

	public void at_skip(){
		// The timer is cancelled first so that start_game does not run again when it ends.
		CancelInvoke("start_game");
		start_game();
	}

	void start_game(){
		player.GetComponent<Bike_rider>().enable_control();
		Objective_l1.SetActive(false);
		Time.timeScale = 1.0f;
		gameObject.SetActive(false);
		person.SetActive(false);
		skip_button.SetActive(false);
		race_end_line.SetActive(true);
		distance_pile.SetActive(true);
		boost_btn.SetActive(true);
		health_bar.SetActive(true);
		score.SetActive(true);

	}
}
