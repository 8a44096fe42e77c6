using UnityEngine;
using UnityEngine.UI;
public class calculate_score : MonoBehaviour {

	public int score;

	void Start () {
		score = 0;
	}
	
	void Update () {
		// Set every frame to keep the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	/// <summary>
	/// points are added to the running total and the Text on this object shows the new sum.
	/// </summary>
	public void update_score(int points){
		score += points;
		gameObject.GetComponent<Text>().text = ""+score;
	}
}
