/*
 * Runs an AI runner beside the player. It waits until the player has started and is within a
 * random 0 to 4 units in z, then starts its own run. At start it builds sorted jump points from
 * the trigger children, and it fires a random jump flag as it passes each point. When it is
 * triggered it becomes a ragdoll once, removes its walls and spawns a copy of itself at least 30
 * units ahead.
 */
using UnityEngine;

public class JumpingBot : MonoBehaviour {




	Animator anim;
	Transform hips;
	
	
	Component[] ragdollParts;
	protected Vector3 velocity;


	protected Vector3 startPos;
	GameObject mainPlayer;

	int dist;

	Component[] bodypart;
	float randomNewBotOffset;

	Component[] bodyparts;
	bool set;
	public Transform triggers;
	float[] jumpPositions;
	bool showButton;
	public bool triggered;
	public bool gameStart;
	bool win;

	protected  float timer = 2.5f;

	float lastZpos, lastYpos;


	protected void SwitchToRagdoll(bool state)
	{
		bodypart = gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in bodypart)
		{
			if (t.collider != null && t != transform)
			{
				t.collider.enabled = state;
				
				
			}
			if (t == transform)
			{
				
				t.collider.enabled = !state;
				
			}
		}
		
	}




	protected void SetZeroVelocity()
	{
		bodyparts = gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in bodyparts)
		{
			if (t.rigidbody != null)
			{
				t.rigidbody.velocity = Vector3.zero;
				
				
			}
			
		}
		set = true;



	}

	protected void AddForceToPartsOfBody()
	{
		
		
		
		
		
		bodypart = gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in bodypart)
		{
			if (t.collider != null && t != transform)
			{
				



			}
		}





	}







	public void Reached()
	{



	}

	// Use this for initialization
	protected void Start()
	{
		
		hips = transform.FindChild("mixamorig:Hips");
		anim = GetComponent<Animator>();
		mainPlayer = GameObject.Find("playerRagdoll");
		SwitchToRagdoll(false);
		startPos = transform.position;
		lastYpos = transform.position.y;
		lastZpos = transform.position.z;
			GetJumpPositions();

		anim.SetBool("notAbot",false);
		randomNewBotOffset = Random.Range(0, 4.0f);
	}



	/// <summary>
	/// Each point lies before its trigger: the trigger's z, minus its z size, minus 1.35 to 2. For
	/// example, z 50, size 2 and a roll of -1.5 give 46.5. Sorting lets PlayerControl walk the
	/// points with one counter.
	/// </summary>
	void GetJumpPositions()
	{
		jumpPositions = new float[triggers.childCount];
		for (int i = 0; i < triggers.childCount; i++)
		{


			jumpPositions[i] = triggers.GetChild(i).position.z - triggers.GetChild(i).collider.bounds.size.z + Random.Range(-2f, -1.35f);
		}


		System.Array.Sort(jumpPositions);
	}



	public void Triggered()
	{
		// Only the first hit counts, so each bot spawns at most one clone.
		if(triggered)
			return;

		// The clone is made before triggered is set and before the ragdoll switch, so it copies a
		// bot that is still running.
		GenerateAnotherBot();

		triggered = true;

		SwitchToRagdoll(true);
		gameObject.GetComponent<Animator>().enabled = false;




		
		ShowEndGUI();

		Debug.Log("sdfsdfsdfsdfsdffsdfsd");


	}

	public void GenerateAnotherBot()
	{
		Vector3 newSpawn = new Vector3(transform.position.x, startPos.y, transform.position.z + 30);

		// The spawn point moves ahead 1 unit at a time until it is at least 4 units from every
		// jump point; from 40, with a point at 42, it stops at 46.
		while(!OnTriggerRespawnCheck(newSpawn))
		{
			newSpawn += new Vector3(0,0,1);
		}

		// No clone is made past the last jump point.
		if(newSpawn.z > jumpPositions[jumpPositions.Length - 1])
			return;

		Instantiate(gameObject, newSpawn, Quaternion.identity);
	}

	bool OnTriggerRespawnCheck(Vector3 pos)
	{
			for(int j = 0; j < jumpPositions.Length; j++)
		{
			if(Mathf.Abs(pos.z - jumpPositions[j]) < 4)
				return false;
		}

		return true;
	}
	public void ShowEndGUI()
	{
		
	}
	public void ShowButton()
	{
	
	}
	
	public void StartGame()
	{
		
		anim.SetBool("GameStart", true);
		gameObject.GetComponent<CapsuleCollider>().enabled = true;
		gameStart = true;

	}
	
	
	
	
	float centerWall;
	
	// Update is called once per frame
	public void Update()
	{
		// StartGame is called again on every frame in which the bot is close enough to the player.
		if(mainPlayer.GetComponent<Jumping>().gameStart	)
		{

			float distToMain = Mathf.Abs(transform.position.z - mainPlayer.transform.position.z);


			

			if(distToMain < randomNewBotOffset)
			{

				StartGame();
			}
		}


		PlayerControl();
		
		
		
		
		
		
	}
	
	public void LateButtonShow()
	{
		

	}
	
	public void SlowMotion()
	{
		
	}
	
	public void Win()
	{



	}
	
	void LateUpdate()
	{
		
	}
	
	
	public void PlayerControl()
	{



		if (!triggered)
		{
			
			



			SetZeroVelocity();
			
			transform.localRotation = Quaternion.identity;

			// Integer Random.Range excludes 3, so only Jump0 to Jump2 are used, and the name is
			// picked anew each frame.
			string randJump = "Jump" +  Random.Range(0, 3).ToString();
			// triggerCount advances once for each point crossed, so each jump point fires at most
			// one jump.
			if(triggerCount < jumpPositions.Length && transform.position.z >= jumpPositions[triggerCount])
			{
				triggerCount++;
				anim.SetBool(randJump, true);
			}
			else
			{
				anim.SetBool(randJump, false);
			}


		}
		else
		{
			DestroyWalls();
			
		}
	}






	
	protected void DestroyWalls()
	{
		if(walls != null)
			Destroy(walls);
	}



	int triggerCount;
	public GameObject walls;

}
