/*
 * Drives an enemy dirt bike's attacks on the player. Each call to can_attack casts one ray toward
 * +z and, if that ray does not reach the player, a second toward -z. It steers the bike through
 * dirt_bike_movement's z_rot and z_pos and picks a lean, a shock or a bat swing by distance. Bat
 * swings and shots are chains of Invoke calls that swap prop objects and end in done.
 * performing_action allows one action at a time, and shock_flag allows at most one shock per 0.3
 * seconds.
 */
using UnityEngine;

public class dirt_bike_actions : MonoBehaviour {
    public GameObject anim_obj;
    /// <summary>
    /// Set by baseball_left, baseball_right and shoot, and cleared only by done, so no new swing or
    /// shot starts until the current one has finished.
    /// </summary>
    bool performing_action;
    public GameObject vehicle_to_distroy;
    public GameObject gun_at_back;
    public GameObject gun_in_hand;
    public GameObject flash;

    public GameObject base_ball_at_back;
    public GameObject base_ball_in_lhand;
    public GameObject base_ball_in_rhand;
    /// <summary>
    /// Latest hits of the +z and -z rays; raycast_for_left and raycast_for_right overwrite them
    /// when they cast again at the moment of impact.
    /// </summary>
    RaycastHit left, right;
    /// <summary>
    /// True while a shock may be dealt; shock clears it and invert_shock_flag sets it again 0.3
    /// seconds later.
    /// </summary>
    bool shock_flag;
    /// <summary>
    /// Found by tag once in Start; used for the close-pass shock and as the target of got_hit.
    /// </summary>
    GameObject player;
    // Use this for initialization
    void Start() {
        player = GameObject.FindWithTag("Player");
        performing_action = false;
        shock_flag = true;
    }
    // Update is called once per frame
    void Update() {
    }
    /// <summary>
    /// The +z side is tried first, and -z only when the +z ray misses or hits something not tagged
    /// Player. Example on the +z side: at distance 0.5 the bike leans toward -30 and moves 0.9
    /// units per second toward the player; at 0.3 it straightens and swings; at 0.15 it shocks. The
    /// -z side uses 0.3 and 0.1 and casts from y + 0.1.
    /// </summary>
    public void can_attack() {
        if (Physics.Raycast(new Vector3(transform.position.x + 0.1f, transform.position.y + 0.05f, transform.position.z), Vector3.forward, out left)
            && left.transform.tag == "Player") {
            if (left.distance > 0.4f) {
                // LerpAngle with 3 * deltaTime covers that fraction of the remaining angle on each
                // call, so the lean eases toward -30 instead of snapping.
                gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, -30, 3f * Time.deltaTime);
                gameObject.GetComponent<dirt_bike_movement>().z_pos += 0.9f * Time.deltaTime;

            }
            else if (left.distance < 0.2f) {
                shock(left.transform.gameObject, 0.5f);
                gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, 0, 6f * Time.deltaTime);
            }
            else {
                gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, 0, 6f * Time.deltaTime);
                baseball_left();
            }
        }
        else if (Physics.Raycast(new Vector3(transform.position.x + 0.1f, transform.position.y + 0.1f, transform.position.z), Vector3.back, out right)
            && right.transform.tag == "Player") {
            if (right.distance > 0.3f) {
                gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, 30, 3f * Time.deltaTime);
                gameObject.GetComponent<dirt_bike_movement>().z_pos -= 0.9f * Time.deltaTime;
            }
            else if (right.distance < 0.1f) {
                shock(right.transform.gameObject, 0.5f);
                gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, 0, 6f * Time.deltaTime);
            }
            else {
                gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, 0, 6f * Time.deltaTime);
                baseball_right();
            }
        }
        else {
            // When neither ray finds the player, a full shock of 1 is still dealt if the bike has
            // already been passed and sits within 0.125 units of the player on z.
            if (Mathf.Abs(player.transform.position.z - transform.position.z) < 0.125f && gameObject.GetComponent<dirt_bike_movement>().passed_by_player) {
                shock(player, 1);
            }
            gameObject.GetComponent<dirt_bike_movement>().z_rot = Mathf.LerpAngle(gameObject.GetComponent<dirt_bike_movement>().z_rot, 0, 6f * Time.deltaTime);
        }
    }

    /// <summary>
    /// Starts a swing only when no action is running; the bat moves to the left hand 0.35 seconds
    /// later.
    /// </summary>
    void baseball_left() {
        if (!performing_action) {
            performing_action = true;
            gameObject.GetComponent<sound_dirt>().play_action_sound(0);
            anim_obj.animation.Play("axe_left");
            Invoke("active_hand_bat_left", 0.35f);
        }
    }
    void baseball_right() {
        if (!performing_action) {
            performing_action = true;
            gameObject.GetComponent<sound_dirt>().play_action_sound(0);
            anim_obj.animation.Play("axe_right");
            Invoke("active_hand_bat_right", 0.35f);
        }
    }
    /// <summary>
    /// Timeline from the start of the swing: the bat is in hand at 0.35 s, the hit is checked at
    /// 0.65 s, the bat returns at 1.05 s, and done runs at 2.05 s.
    /// </summary>
    void active_hand_bat_left() {
        base_ball_at_back.SetActive(false);
        base_ball_in_lhand.SetActive(true);
        Invoke("deactive_hand_bat", 0.7f);
        Invoke("raycast_for_left", 0.3f);
    }
    void active_hand_bat_right() {
        base_ball_at_back.SetActive(false);
        base_ball_in_rhand.SetActive(true);
        Invoke("deactive_hand_bat", 0.7f);
        Invoke("raycast_for_right", 0.3f);
    }
    /// <summary>
    /// Casts the ray again at the moment of impact, so the hit lands only if the player is still
    /// within 0.4 units at that time.
    /// </summary>
    void raycast_for_left() {
        if (Physics.Raycast(new Vector3(transform.position.x + 0.1f, transform.position.y + 0.05f, transform.position.z), Vector3.forward, out left)
            && left.transform.tag == "Player" && left.distance < 0.4f) {
            player.transform.GetComponent<Bike_rider>().got_hit();

        }
    }
    void raycast_for_right() {
        if (Physics.Raycast(new Vector3(transform.position.x + 0.1f, transform.position.y + 0.1f, transform.position.z), Vector3.back, out right)
            && right.transform.tag == "Player" && right.distance < 0.3f) {
            player.transform.GetComponent<Bike_rider>().got_hit();

        }
    }
    /// <summary>
    /// Both hand bats are hidden whichever side swung.
    /// </summary>
    void deactive_hand_bat() {
        base_ball_in_lhand.SetActive(false);
        base_ball_in_rhand.SetActive(false);
        base_ball_at_back.SetActive(true);
        Invoke("done", 1);
    }


    /// <summary>
    /// The slow-motion scale of 0.4 also stretches the Invoke delays, because Invoke counts scaled
    /// time. The gun reaches the hand at 0.2 s, the flash shows at 0.5 s, the flash ends and the
    /// target vehicle's clip starts at 0.58 s, and the gun is back at 1.0 s. done runs after the
    /// shotgun clip's full length.
    /// </summary>
    public void shoot(string vehicle_name) {
        if (!performing_action) {
            performing_action = true;
            Time.timeScale = 0.4f;
            vehicle_to_distroy = GameObject.Find(vehicle_name);
            anim_obj.animation["shotgun"].speed = 1.5f;
            anim_obj.animation.Play("shotgun");
            Invoke("active_hand_gun", 0.2f);
            Invoke("done", anim_obj.animation["shotgun"].length);
        }
    }
    void active_hand_gun() {
        gun_in_hand.SetActive(true);
        gun_at_back.SetActive(false);
        Invoke("show_flash", 0.3f);
        Invoke("deactive_hand_gun", 0.8f);
    }
    void show_flash() {
        flash.SetActive(true);
        Invoke("deactive_flash", 0.08f);
    }
    void deactive_flash() {
        // Rewinding to 0 and setting forward speed make each shot replay cars_distraction from its
        // start.
        vehicle_to_distroy.animation["cars_distraction"].normalizedTime = 0;
        vehicle_to_distroy.animation["cars_distraction"].speed = 1;
        vehicle_to_distroy.animation.Play("cars_distraction");
        flash.SetActive(false);
    }
    void deactive_hand_gun() {
        gun_in_hand.SetActive(false);
        gun_at_back.SetActive(true);
    }
    /// <summary>
    /// Calls made during the 0.3-second lockout are ignored and do not queue.
    /// </summary>
    void shock(GameObject obj, float shock_val) {
        if (shock_flag) {
            shock_flag = false;
            obj.GetComponent<Bike_rider>().got_shock(shock_val);
            Invoke("invert_shock_flag", 0.3f);
        }
    }
    void invert_shock_flag() {
        shock_flag = true;
    }
    /// <summary>
    /// Resetting timeScale to 1 also undoes shoot's slow motion.
    /// </summary>
    void done() {
        Time.timeScale = 1f;
        anim_obj.animation.Play("sitting");
        performing_action = false;
    }
}
