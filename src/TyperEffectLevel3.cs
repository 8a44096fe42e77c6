using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, types message one letter at a time into text, showing its object, then disables
/// itself.
/// </summary>
public class TyperEffectLevel3 : MonoBehaviour {

	public string message;
	public Text text;
	public float letter_time = 0.05f;
	private string typing;
	private int letters;
	private float timer;

	void Update () {
		// A new message, or the same one after the last typing ended, starts from the first letter.
		if(typing != message){
			typing = message;
			letters = 0;
			timer = 0;
			text.gameObject.SetActive(true);
		}
		timer += Time.deltaTime;
		while(timer >= letter_time && letters < typing.Length){
			timer -= letter_time;
			letters++;
		}
		text.text = typing.Substring(0, letters);
		if(letters == typing.Length){
			typing = null;
			enabled = false;
		}
	}
}
