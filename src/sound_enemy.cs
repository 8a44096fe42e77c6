using UnityEngine;

public class sound_enemy : MonoBehaviour 
{
	public AudioClip[] clip;
	public GameObject action_sound_obj;
	private AudioSource action_source;
	
	// Use this for initialization
	void Start () 
	{
		action_source = action_sound_obj.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void play_action_sound(int i)
	{
		// The clip is assigned even when sound is off.
		action_source.clip = clip[i];
		if(global_variable.sound)
		{
			// Indices 0 and 1 (kick, punch) start 0.35 s late. Hit and death sounds play at once.
			if(i<2)
				action_source.PlayDelayed(0.35f);
			else 
				action_source.Play();
		}
	}
}
