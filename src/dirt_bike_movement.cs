/*
 * Drives an enemy dirt bike beside the player. Each frame, while alive and while the player's
 * Bike_rider health is positive, it caps its own speed until the player passes it, then matches
 * the player's speed. It casts rays to steer sideways around whatever is ahead and writes the
 * tracked z_pos and z_rot back to the transform and parnet_obj. A clear path for more than fifteen
 * frames hands off to dirt_bike_actions to attack, and being blocked right beside the player can
 * make it shoot instead. got_hit counts health down, and the last hit shows a text effect, adds
 * 100 score and sets death, after which Update only slows the body and deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class dirt_bike_movement : MonoBehaviour {

	public Transform com;
	public WheelCollider wheel_r;
	public int motor_tor;
	public GameObject parnet_obj;
	public int health=5;
	public float magnitude_rigidbody;
	public bool can_move_left;
	public bool can_move_right;
	/// <summary>
	/// fd holds the forward hit that satisfied the blocking test and is reused for distance-scaled
	/// drift and as the shoot target.
	/// </summary>
	RaycastHit left,right,fd;
	/// <summary>
	/// Running lateral position and lean that Update integrates and writes back every frame, so
	/// setting transform z directly is overwritten.
	/// </summary>
	public float z_pos,z_rot;
	bool death;
	public bool passed_by_player;
	public GameObject player;
	float player_speed;
	/// <summary>
	/// Counts consecutive frames with nothing within 20 units ahead; reset to 0 whenever a forward
	/// ray hits that close.
	/// </summary>
	int ready_to_attack;

	public GameObject arrow;

	public Material bike_trans_material,biker_trans_material;
	public GameObject bike,biker;
	float alpha,apply_alpha;
	bool decrease_alpha,increase_alpha;

	public bool blocked_ahead;
	public Text cash_got;
	public GameObject score_calculator;
	public GameObject text_fx;
	EffectManager effect;
	// Use this for initialization
	void Start () {

		rigidbody.centerOfMass = new Vector3(com.localPosition.x,
			com.localPosition.y,com.localPosition.z);


		// The integer overload yields 0 or 1, so each bike starts with an even chance of dodging
		// toward either side.
		if(Random.Range(0,2) == 0)
		{
			can_move_left = true;
			can_move_right = false;
		}
		else{
			can_move_left = false;
			can_move_right = true;
		}


		z_pos = transform.position.z;
		z_rot = transform.eulerAngles.z;
		player = GameObject.FindWithTag("Player");
		passed_by_player = false;
		death = false;
		ready_to_attack = 0;

		alpha = 1f;
		apply_alpha = 1f;
		decrease_alpha = true;
		increase_alpha = false;
		effect = text_fx.gameObject.GetComponent<EffectManager>();
	}

	// Update is called once per frame
	void Update () {
		if (!death) {
			// While the player's health is 0 or below, no steering, speed limits or position
			// writes happen at all.
			if(player.GetComponent<Bike_rider>().health > 0)
			{
				if(passed_by_player == false)
				{

					// Once the player's x exceeds this bike's x, the arrow is hidden and the bike
					// switches permanently to following the player's speed.
					if(player.transform.position.x >transform.position.x)
					{
						arrow.SetActive(false);
						passed_by_player = true;
					}


					// Torque rises by 1 per frame up to motor_tor, e.g. 0 to 50 over 50 frames.
					if(wheel_r.motorTorque < motor_tor)
					{
						wheel_r.motorTorque++;
					}
					if(rigidbody.velocity.magnitude > 10f)
					{
						rigidbody.velocity = rigidbody.velocity.normalized*10;
					}
					magnitude_rigidbody = rigidbody.velocity.magnitude;


				}
				else
				{
					player_speed = player.rigidbody.velocity.magnitude;
					// Takes the player's speed but keeps this body's own direction.
					rigidbody.velocity = rigidbody.velocity.normalized*player_speed;
					magnitude_rigidbody = rigidbody.velocity.magnitude;
				}



				// Two rightward rays at z offsets -0.08 and +0.3 test for anything within 20
				// units; if the first ray misses or is too far, the second overwrites fd.
				if ((Physics.Raycast(new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.08f), Vector3.right, out fd)&&fd.distance <20f) ||(Physics.Raycast(new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.3f), Vector3.right, out fd)&&fd.distance <20f)) {
					ready_to_attack = 0;
					blocked_ahead = true;
					// Move toward +z only if the sideways ray hits something not tagged traffic
					// and that direction is currently allowed; otherwise the opposite side is
					// tried.
					if (Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z), Vector3.forward, out left)&& left.transform.tag != "traffic" && can_move_left) {
						if(left.transform.tag == "Player")
						{
							if(left.distance > 0.3f)
							{
								// Lean toward -30 degrees and drift faster the closer the
								// obstacle: 0.9 units per second beyond 10, 1.3 between 5 and 10,
								// 1.85 within 5.
								z_rot = Mathf.LerpAngle(z_rot, -30f, 3f * Time.deltaTime);
								if(fd.distance >10f)
								{
									z_pos += 0.9f*Time.deltaTime;
								}
								else if(fd.distance >5f)
								{
									z_pos += 1.3f*Time.deltaTime;
								}
								else
								{
									z_pos += 1.85f*Time.deltaTime;
								}

							}
							else
							{
								// Within 0.3 of the player: above -2.5 it flips to the other
								// direction, otherwise it straightens and shoots at the object
								// ahead.
								if(transform.position.z >-2.5f)
								{
									can_move_left = false;
									can_move_right = true;
								}
								else
								{
									z_rot = Mathf.LerpAngle(z_rot, 0f, 5f * Time.deltaTime);
									gameObject.GetComponent<dirt_bike_actions>().shoot(fd.transform.name);
								}
							}

						}
						else{
							z_rot = Mathf.LerpAngle(z_rot, -30f, 3f * Time.deltaTime);
							if(fd.distance >10f)
							{
								z_pos += 0.9f*Time.deltaTime;
							}
							else if(fd.distance >5f)
							{
								z_pos += 1.3f*Time.deltaTime;
							}
							else
							{
								z_pos += 1.85f*Time.deltaTime;
							}
						}
					}
					else if (Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z), Vector3.back, out right) && right.transform.tag != "traffic" && can_move_right) {
						if(right.transform.tag == "Player")
						{
							if(right.distance > 0.3f)
							{
								// Mirror of the +z branch: lean to +30 and decrease z_pos with the
								// same speeds.
								z_rot = Mathf.LerpAngle(z_rot, 30f, 3f * Time.deltaTime);
								if(fd.distance >10f)
								{
									z_pos -= 0.9f*Time.deltaTime;
								}
								else if(fd.distance >5f)
								{
									z_pos -= 1.3f*Time.deltaTime;
								}
								else
								{
									z_pos -= 1.85f*Time.deltaTime;
								}
							}
							else
							{
								// The flip threshold here is -0.75, not the -2.5 used on the other
								// side.
								if(transform.position.z < -0.75f)
								{
									can_move_left = true;
									can_move_right = false;
								}
								else
								{
									z_rot = Mathf.LerpAngle(z_rot, 0f, 5f * Time.deltaTime);
									gameObject.GetComponent<dirt_bike_actions>().shoot(fd.transform.name);

								}
							}

						}
						else{
							z_rot = Mathf.LerpAngle(z_rot, 30f, 3f * Time.deltaTime);
							if(fd.distance >10f)
							{
								z_pos -= 0.9f*Time.deltaTime;
							}
							else if(fd.distance >5f)
							{
								z_pos -= 1.3f*Time.deltaTime;
							}
							else
							{
								z_pos -= 1.85f*Time.deltaTime;
							}
						}
					}
				} 
				else 
				{
					ready_to_attack++;
					blocked_ahead = false;
					// After more than 15 clear frames can_attack is called every frame until
					// something blocks again; before that the lean eases back to 0.
					if(ready_to_attack>15)
					{
						gameObject.GetComponent<dirt_bike_actions>().can_attack();
					}
					else
					{
						z_rot = Mathf.LerpAngle(z_rot, 0f, 6f*Time.deltaTime);
					}

				}



				// Lane bounds only flip the allowed direction: above -0.25 only decreasing z is
				// allowed, below -2.95 only increasing.
				if(transform.position.z > -0.25f)
				{
					can_move_left = false;
					can_move_right = true;
				}
				else if(transform.position.z < -2.95f)
				{
					can_move_left = true;
					can_move_right = false;
				}

				if(passed_by_player == false)
				{
					// y is pinned and z comes from z_pos each frame, overriding physics on those
					// axes; x stays physics-driven.
					transform.position = new Vector3(transform.position.x, 2.383563f,z_pos);
				}
				else
				{
					if(player.transform.position.x >transform.position.x)
					{
						// Once passed, x snaps up to the player's whenever the player is ahead, so
						// the bike never drops behind.
						transform.position = new Vector3(player.transform.position.x, 2.383563f,z_pos);
					}
					else
					{
						transform.position = new Vector3(transform.position.x, 2.383563f,z_pos);
					}
				}
				// The lean is applied to parnet_obj while this transform is held upright at yaw
				// 270.
				parnet_obj.transform.eulerAngles = new Vector3(0, 270, z_rot);
				transform.eulerAngles = new Vector3(0, 270, 0);
			}

		} 
		else
		{
			death_func();
		}
	}

	void move_fd()
	{
		rigidbody.velocity = rigidbody.velocity.normalized*10;
	}

	public void got_hit()
	{
		health --;
		// Health starts at 5, so the first hit swaps to the transparent materials and later hits
		// lower alpha by 0.25 instead.
		if(health == 4)
		{
			bike.GetComponent<Renderer>().material = bike_trans_material;
			biker.GetComponent<Renderer>().material = biker_trans_material;
		}
		else
		{
			alpha -= 0.25f;
		}



		if(health>0)
		{
			gameObject.animation.Play("dirt_dangle");
			gameObject.GetComponent<sound_dirt>().play_action_sound(1);
		}
		else
		{
			text_fx.SetActive(true);
			effect.Text = "Boss Biker Is Dead";
			effect.PlayAnimation(0f);

			// The death text is hidden after 5 seconds and the cash label after 0.5 seconds.
			Invoke("Invoked_func",5f);

			cash_got.text = "+ 100";
			cash_got.gameObject.SetActive(true);
			score_calculator.GetComponent<calculate_score>().update_score(100);
			Invoke("deactive_cash_got",0.5f);
			// From here Update skips all steering and calls death_func each frame.
			death = true;
		}
	}

	void deactive_cash_got()
	{
		cash_got.gameObject.SetActive(false);
	}

	void Invoked_func()
	{
		text_fx.SetActive(false);


	}
	void death_func()
	{
		magnitude_rigidbody = rigidbody.velocity.magnitude;
		if(magnitude_rigidbody > 0f)
		{
			// Speed falls by 0.05 per frame, so from 10 it reaches 0 after 200 frames and the
			// object is deactivated on the following frame.
			magnitude_rigidbody = Mathf.Max(magnitude_rigidbody - 0.05f, 0f);
			rigidbody.velocity = rigidbody.velocity.normalized*magnitude_rigidbody;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
