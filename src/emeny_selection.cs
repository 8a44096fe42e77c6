/*
 * Picks one of two rider models at random, enables it, and dresses it. The material pair depends
 * on which side of z = 0 the object sits on, and random textures go on the bike and the rider.
 * Start fixes player_side once from the spawn position, and reset hides both models and repeats
 * the choice with that stored side. heavy draws bike textures from index 5 upward and harlay from
 * below 5, while both draw rider textures from the range starting at 0.
 */
using UnityEngine;

public class emeny_selection : MonoBehaviour {

	public GameObject heavy;
	public GameObject harlay;

	public Texture[] bike;
	public Texture[] biker;

	/// <summary>
	/// True when heavy was chosen, false for harlay.
	/// </summary>
	public bool player_type;
	/// <summary>
	/// A z of exactly 0 counts as false.
	/// </summary>
	public bool player_side;
	public Material[] mat;

	public void Start()
	{
		// Casting truncates, so only values below 1 pick heavy and anything else picks harlay.
		int rand = (int)Random.Range(0f,2f);

		//TRUE IS RIGHT SIDE
		if(transform.position.z >0)
		{
			player_side = true;
		}
		else
		{
			player_side = false;
		}

		if(rand == 0)
		{
			player_type = true;
			heavy.SetActive(true);


			//------MATERIAL----
			if(player_side)
			{
				// mat slots 0 and 1 serve the z > 0 side and 2 and 3 the other; the even slot goes
				// on the rider and the odd one on the bike.
				heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[1];
				heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[0];
			}
			else
			{
				heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[3];
				heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[2];
			}
			//------MATERIAL----


			rand = (int)Random.Range(5f,10f);
			// Setting mainTexture through .material changes only this renderer's material
			// instance, so other riders sharing mat keep their own textures.
			heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture = bike[rand];
			rand = (int)Random.Range(0f,10f);
			heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture = biker[rand];

		}
		else
		{
			player_type = false;
			harlay.SetActive(true);



			//------MATERIAL----
			if(player_side)
			{
				harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[1];
				harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[0];
			}
			else
			{
				harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[3];
				harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[2];
			}
			//------MATERIAL----
			rand = (int)Random.Range(0f,5f);
			harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.mainTexture = bike[rand];
			rand = (int)Random.Range(0f,10f);
			harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[rand];


		}

	}
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Rerolls the model and textures for reuse without moving the object.
	/// </summary>
	public void reset()
	{
		// Both are disabled first so only the newly chosen model ends up active.
		heavy.SetActive(false);
		harlay.SetActive(false);
		// player_side is not recomputed here and keeps the value set in Start.
		int rand = (int)Random.Range(0f,2f);
		
		if(rand == 0)
		{
			player_type = true;
			heavy.SetActive(true);
			
			
			//------MATERIAL----
			if(player_side)
			{
				heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[1];
				heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[0];
			}
			else
			{
				heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material = mat[3];
				heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material = mat[2];
			}
			//------MATERIAL----
			
			
			rand = (int)Random.Range(5f,10f);
			heavy.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture = bike[rand];
			rand = (int)Random.Range(0f,10f);
			heavy.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture = biker[rand];
			
		}
		else
		{
			player_type = false;
			harlay.SetActive(true);
			
			
			
			//------MATERIAL----
			if(player_side)
			{
				harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[1];
				harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[0];
			}
			else
			{
				harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material = mat[3];
				harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material = mat[2];
			}
			//------MATERIAL----
			rand = (int)Random.Range(0f,5f);
			harlay.transform.FindChild("bike_body").GetComponent<Renderer>().material.mainTexture = bike[rand];
			rand = (int)Random.Range(0f,10f);
			harlay.transform.FindChild("biker_fat-01").GetComponent<Renderer>().material.mainTexture = biker[rand];
			
			
		}
	}
}
