/*
 * Keeps a two-layer health bar: damage calls cut the red fill at once and, after a delay, raise a
 * flag that makes Update lower green by 0.005 per frame until it meets red. colide_with_traffic
 * empties red and starts the drain immediately.
 */
using UnityEngine;
using UnityEngine.UI;

public class health_handler : MonoBehaviour {

	public Image red;
	public Image green;
	private bool decrease_green;

	// Use this for initialization
	void Start () {
		decrease_green = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(decrease_green){
			if(green.fillAmount > red.fillAmount){
				green.fillAmount -= 0.005f;
			}
			else{
				decrease_green = false;
			}
		}
	}

	public void update_health(){
		red.fillAmount-= 0.1f;
		Invoke("green_flag",1.5f);
	}

	public void update_health_from_colision(){
		red.fillAmount-= 0.3f;
		Invoke("green_flag",1.5f);
	}

	public void update_health_from_shock(float shock){
		// For example shock = 1 removes 0.1 of the bar.
		red.fillAmount-= shock/10;
		Invoke("green_flag",0.5f);
	}

	public void colide_with_traffic(){
		red.fillAmount=0f;
		decrease_green = true;
	}

	public void got_hand_ammo(int damage){
		// Dividing by 10f keeps the fraction: damage 3 removes 0.3.
		red.fillAmount-= damage/10f;
		Invoke("green_flag",1.5f);
	}

	void green_flag(){
		decrease_green = true;
	}

}
