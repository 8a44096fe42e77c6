using UnityEngine;

public class l_1_global_script : MonoBehaviour 
{
	public bool  boost = false;
	// Use this for initialization
	void Start () 
	{
		// Always false at start, whatever the inspector holds.
		boost = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
