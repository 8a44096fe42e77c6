using UnityEngine;

public class sound_dirt : MonoBehaviour {

	public AudioClip[] clip;
	
	AudioSource audiosource;
	public GameObject sound_obj;
	
	// Use this for initialization
	void Start () {
		audiosource = sound_obj.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The clip is assigned even when sound is off, so the source stays current.
	/// </summary>
	public void play_action_sound(int i)
	{
		audiosource.clip = clip[i];
		if(global_variable.sound)
		{
			print (i);
			// Clip 0 starts 0.6 seconds late; every other index plays at once.
			if(i == 0)
			{
					audiosource.PlayDelayed(0.6f);
			}
			else
			{
				audiosource.Play();
			}
			
		}
	}
}
