using UnityEngine;

/// <summary>
/// Rides an enemy biker along the road at the speed its scene gives it until the player is
/// alongside, then at the player's pace. Once dead it slows to a stop and is deactivated; above
/// level 2 it first comes back ahead of the player for each life left, so enemy_attack arms it with
/// the next weapon set. total_enemy counts the enemy bikers alive.
/// </summary>
public class enemy_movement : MonoBehaviour {

	public static int total_enemy;
	public bool death;
	// Comebacks above level 2; enemy_attack holds two weapon sets for each model.
	public int lives = 2;
	public float comeback_distance = 40;
	private GameObject player;
	private Vector3 ride_velocity;
	private bool alongside;
	private bool counted;

	void Start () {
		player = GameObject.FindWithTag("Player");
		ride_velocity = rigidbody.velocity;
		count_in();
	}

	void count_in(){
		counted = true;
		total_enemy++;
		alongside = false;
		rigidbody.velocity = ride_velocity;
	}

	void Update () {
		if(!death){
			if(player.transform.position.x >= transform.position.x){
				alongside = true;
			}
			if(alongside){
				rigidbody.velocity = rigidbody.velocity.normalized*player.rigidbody.velocity.magnitude;
			}
		}
		else{
			if(counted){
				counted = false;
				total_enemy--;
			}
			// Loses 0.05 of speed each frame, as the boss does after death.
			float magnitude = rigidbody.velocity.magnitude - 0.05f;
			if(magnitude > 0f){
				rigidbody.velocity = rigidbody.velocity.normalized*magnitude;
			}
			else if(global_variable.level > 2 && lives > 0){
				come_back();
			}
			else{
				gameObject.SetActive(false);
			}
		}
	}

	void come_back(){
		lives--;
		death = false;
		transform.position = new Vector3(player.transform.position.x + comeback_distance, transform.position.y, transform.position.z);
		GetComponent<emeny_selection>().reset();
		GetComponent<enemy_attack>().Start();
		count_in();
	}

	// Enemies still alive when the level is left or reloaded come off the count.
	void OnDestroy(){
		if(counted){
			total_enemy--;
		}
	}
}
