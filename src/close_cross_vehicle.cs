/*
 * Awards points for passing traffic. Each frame it casts one ray forward and one backward along
 * the world z axis from just above this object, and scores the first traffic object hit within 20
 * units.
 */
using UnityEngine;

public class close_cross_vehicle : MonoBehaviour {

	RaycastHit hit;
	public GameObject score_calculator;
	public GameObject point_Arc;
	private EffectManager effect;
	void Start () {
		effect = point_Arc.gameObject.GetComponent<EffectManager>();
	}
	
	void Update () {
		if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.25f,transform.position.z),Vector3.forward*20,out hit)&&hit.distance < 20f){
			if(hit.transform.tag == "traffic"){
				// Under 0.3 units is a close pass, worth 30 and shown with the point arc; any
				// farther hit within the ray's 20 units is worth 10.
				if(hit.distance < 0.3f){
					// Retagging to got_scored makes the traffic tag check fail on later frames, so
					// each vehicle scores once. The point arc hides again after 3 seconds.
					hit.transform.tag = "got_scored";
					score_calculator.GetComponent<calculate_score>().update_score(30);
					point_Arc.SetActive(true);
					effect.PlayAnimation(0);
					Invoke("deactive_point_arc",3.0f);
				}
				else{
					hit.transform.tag = "got_scored";
					score_calculator.GetComponent<calculate_score>().update_score(10);
				}
			}
		}
		// The backward ray scores vehicles behind the rider by the same rules.
		if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+0.25f,transform.position.z),Vector3.back*20,out hit)&&hit.distance < 20f){
			if(hit.transform.tag == "traffic"){
				if(hit.distance < 0.3f){
					hit.transform.tag = "got_scored";
					score_calculator.GetComponent<calculate_score>().update_score(30);
					point_Arc.SetActive(true);
					effect.PlayAnimation(0);
					Invoke("deactive_point_arc",3.0f);
				}
				else{
					hit.transform.tag = "got_scored";
					score_calculator.GetComponent<calculate_score>().update_score(10);
				}
			}
		}
	}

	void deactive_point_arc(){
		point_Arc.SetActive(false);
	}
}
