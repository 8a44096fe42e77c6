/*
 * Loads scene level_N asynchronously on Start and mirrors the load's progress in loading_bar's
 * fill on each GUI pass; set_level_num must run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class loading : MonoBehaviour 
{
	private AsyncOperation obj;
	public Image loading_bar;
	public int level;
	public GameObject canvas_handler;

	// Use this for initialization
	void Start () 
	{
		obj =  Application.LoadLevelAsync("level_"+level);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void set_level_num(int i)
	{
		level = i;
		global_variable.level = i;
		cat_handler.second_time = true;
	}
	void OnGUI()
	{
		if(obj != null)
		{
			obj.allowSceneActivation = true;
			loading_bar.fillAmount = obj.progress;
		}

	}
}
