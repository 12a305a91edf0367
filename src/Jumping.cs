/*
 * Drives the player's run. Before StartGame the root collider stays off; after it, Update each
 * frame shows the travelled distance, steers toward the middle between the walls, moves the camera
 * and keeps the body upright. Dropping below height 1, or a call to Triggered from outside, turns
 * the body into a ragdoll and shows the best score, while Win plays the win animation instead.
 * After the run ends, holding the mouse slows time, and the buttons return after 2.5 scaled
 * seconds. The next StartGame then reloads the scene.
 */
using UnityEngine;
using System.Collections;

public class Jumping : MonoBehaviour
{




	Animator anim;
	Rigidbody pBody;
	AnimatorStateInfo currentBaseState;
	protected int stateRun;			
	protected int stateJump;

	protected Vector3 camPos;
	protected float offset;

	protected float offsetY;
	Transform hips;
	public Camera cam;

	
	Component[] ragdollParts;
	Component[] rParts;
	protected Vector3 velocity;


	protected Vector3 startPos;
	public bool canJump = true;
	protected float lastJump = -100f;
	public float jumpDist = 2f;
	public GameObject button;
	public GameObject buttonText;
	public GameObject travelCounter;
	public GameObject bestText;
	public GameObject slowmotext;
	public GameObject winText;
	public GameObject counterText;
	GameObject walls;
	float centerXbetweenWalls;

	Component[] bodypart;
	CharacterController controller;
	public GameObject GetMore;
	public GameObject Morelevels;
	Component[] bodyparts;
	bool set;
	bool showButton;
	bool triggered;
	public bool gameStart;

	protected  float timer = 2.5f;

	float lastZpos, lastYpos;


	/// <summary>
	/// Child colliders get state and the root collider gets the opposite, so either the root or the
	/// limbs collide, never both.
	/// </summary>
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




	/// <summary>
	/// Despite the name, every child rigidbody gets a velocity of 2 units per second straight down;
	/// PlayerControl calls this every frame until the run ends.
	/// </summary>
	protected void SetZeroVelocity()
	{
		bodyparts = gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in bodyparts)
		{
			if (t.rigidbody != null)
			{
				t.rigidbody.velocity = Vector3.down * 2;
				

			}
			
		}
		set = true;

		

	}

	public float cameraHeightOffset;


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
		camPos = cam.transform.position;
		offset = camPos.z - transform.position.z;
		// Update adds offsetY to the hips' height to place the camera.
		offsetY = camPos.y - transform.position.y;
		SwitchToRagdoll(false);

		startPos = transform.position;


		lastYpos = transform.position.y;
		lastZpos = transform.position.z;











		bestText.GetComponent<UILabel>().text = Localization.Localize("bestText") + " " + PlayerPrefs.GetInt("BestScore");
		slowmotext.SetActive(false);
		winText.SetActive(false);
		counterText.SetActive(false);

		anim.SetBool("notAbot",true);
		Time.timeScale = 1;
		
		counterText.GetComponent<UILabel>().text = Localization.Localize("gameName");
		walls = GameObject.Find("Walls");
		// This is the x midpoint of the first two children of Walls, e.g. walls at -2 and 3 give
		// 0.5, and RunningBetweenWallsControl steers toward it.
		centerXbetweenWalls = (walls.transform.GetChild(0).position.x + walls.transform.GetChild(1).position.x) / 2;



		controller = transform.GetComponent<CharacterController>();



		buttonText.GetComponent<UILabel>().text = Localization.Localize("startGame");
		

	}


	/// <summary>
	/// Setting triggered stops the counter and steering. The ragdoll colliders are turned on and
	/// the Animator is disabled so physics takes over the pose, then the end screen is shown.
	/// </summary>
	public void Triggered()
	{

		triggered = true;
		
		SwitchToRagdoll(true);
		gameObject.GetComponent<Animator>().enabled = false;




		
		ShowEndGUI();


	}
	bool win;



	public void ShowEndGUI()
	{


		buttonText.GetComponent<UILabel>().text = Localization.Localize("Again");



		if (!PlayerPrefs.HasKey("BestScore"))
		{
			PlayerPrefs.SetInt("BestScore", 0);
		}



		// Distance is the rounded forward z travel, e.g. start 0 and end 41.6 give 42, and it is
		// saved only if it beats the stored best.
		if (Mathf.RoundToInt(transform.position.z - startPos.z) > PlayerPrefs.GetInt("BestScore"))
		{
			PlayerPrefs.SetInt("BestScore", Mathf.RoundToInt(transform.position.z - startPos.z));

		}

		bestText.SetActive(true);
		bestText.GetComponent<UILabel>().text = Localization.Localize("bestText") + " " + PlayerPrefs.GetInt("BestScore");


		// After a win the slow-motion hint stays hidden.
		if (!win)
		{
			slowmotext.SetActive(true);
		}
		
	}
	public void ShowButton()
	{

		button.SetActive(true);
		GetMore.SetActive(true);
		Morelevels.SetActive(true);

	}

	/// <summary>
	/// The same button starts a run and, once triggered, reloads run2; a rounded travel over 40
	/// first asks for a banner.
	/// </summary>
	public void StartGame()
	{
		if (triggered)
		{
			buttonText.GetComponent<UILabel>().text = Localization.Localize("loading");
			int num = Mathf.RoundToInt(transform.position.z - startPos.z);
			if (num > 40)
			{
				OSHookBridge.TryToShowBanner();
			}
			Application.LoadLevel("run2");
		}
		else
		{
			button.SetActive(false);
			GetMore.SetActive(false);
			Morelevels.SetActive(false);
		}
		anim.SetBool("GameStart", true);
		gameObject.GetComponent<CapsuleCollider>().enabled = true;
		bestText.SetActive(false);

		counterText.SetActive(false);
		gameStart = true;


		// counterText ends up active and now serves as the live distance label.
		counterText.SetActive(true);
		

		travelCounter.SetActive(false);
		
			



		



	}




	float centerWall;

	// Update is called once per frame
	public void Update()
	{

		// The collider is kept off every frame until StartGame sets gameStart.
		if (!gameStart)
		{
			gameObject.GetComponent<CapsuleCollider>().enabled = false;
		}
		else
		{
			travelCounter.SetActive(false);
			if (!triggered)
			{

				
				counterText.GetComponent<UILabel>().text = Localization.Localize("youTravelled") + " " + Mathf.RoundToInt(transform.position.z - startPos.z); 

				RunningBetweenWallsControl();
			}
		}


		Vector3 camNewPos;
		camNewPos.x = cam.transform.position.x;
		camNewPos.y = hips.transform.position.y + offsetY;
		camNewPos.z = hips.transform.position.z;



		// The camera follows the hips only forward, or freely once ragdolled so it tracks the
		// fall; its x never changes.
		if(hips.position.z > cam.transform.position.z || triggered)
			cam.transform.position = camNewPos;






		// After a win the camera stops turning toward the hips.
		if (!win)
			cam.transform.LookAt(hips.transform.position + new Vector3(0, cameraHeightOffset,0));

		LateButtonShow();

		SlowMotion();

		PlayerControl();



		// Falling below height 1 ends the run in the same way as an outside call to Triggered.
		if (transform.position.y < 1)
		{
			Triggered();

			

		}

	}

	void RunningBetweenWallsControl()
	{



		// There is a dead zone of 0.25 on each side of the centre: at centre + 0.3 the Animator
		// gets -0.5, and inside the zone it gets 0.
		if (transform.position.x > centerXbetweenWalls + 0.25f)
		{
			
			anim.SetFloat("rotationFix", -0.5f);

		}else if(transform.position.x < centerXbetweenWalls - 0.25f)
		{

			
			anim.SetFloat("rotationFix", 0.5f);
		}else
		{

			anim.SetFloat("rotationFix", 0);
		}





	}
	public void LateButtonShow()
	{
		if (triggered)
		{
			// Time.deltaTime is scaled, so under 0.4 slow motion the 2.5 seconds take 6.25 real
			// seconds.
			if (timer > 0)
				timer -= Time.deltaTime;
			else
				ShowButton();
		}
		


	}

	public void SlowMotion()
	{
		if (!triggered)
			return;
		// Holding the left mouse button after the run slows time to 0.4, and releasing it restores
		// 1.
		if (Input.GetKey(KeyCode.Mouse0))
			Time.timeScale = 0.4f;
		else
			Time.timeScale = 1f;


	}

	public void Win()
	{
		
		// This is set before ShowEndGUI so that the slow-motion hint is skipped.
		win = true;
		ShowEndGUI();
		anim.Play("win");
		DestroyWalls();

		winText.SetActive(true);
	}
	
	void LateUpdate()
	{
		
	}


	/// <summary>
	/// While the run is live, the root stays upright and the body velocities are reset every frame;
	/// after the run ends, the walls are removed.
	/// </summary>
	public void PlayerControl()
	{
		if (!triggered)
		{
			SetZeroVelocity();

			transform.localRotation = Quaternion.identity;
		}
		else
		{
			DestroyWalls();
		}
	}

	/// <summary>
	/// This is ignored after the run ends; TurnOffAnimation clears all four jump flags 0.1 scaled
	/// seconds later.
	/// </summary>
	void CustomJump(string jumpNumber)
	{
		if (!triggered)
		{
		anim.SetBool(jumpNumber, true);
		StartCoroutine(TurnOffAnimation());

		Debug.Log("jump");
		}
	}
	IEnumerator TurnOffAnimation()
	{

		yield return new WaitForSeconds(0.1f);
		anim.SetBool("Jump0", false);
		anim.SetBool("Jump1", false);
		anim.SetBool("Jump2", false);
		anim.SetBool("Jump3", false);
	}

	public void Jump0()
	{
		CustomJump("Jump0");
	}
	public void Jump1()
	{
		CustomJump("Jump1");
	}
	public void Jump2()
	{


		// Jump2 stays locked until SocialNetworks.OnOpenPage has saved this key; until then
		// ShowLockedInfo is sent to the components on UI Root.
		if (PlayerPrefs.HasKey("SocialNetworkRedirected"))
		{
			CustomJump("Jump2");	
		}
		else
		{
			GameObject.Find("UI Root").SendMessage("ShowLockedInfo");
		}



		
	}
	public void Jump3()
	{

		CustomJump("Jump3");
	}

	public void OnGetMore()
	{
		OSHookBridge.ShowMoreGames();



	}

	public void OnGetMoreLevels()
	{
		// Any exception from the bridge is swallowed, so the button handler never throws.
		try
		{
			OSHookBridge.OnParkourMorelevels();
		}
		catch
		{

		}



	}

	/// <summary>
	/// Unity's null check treats a destroyed object as null, so later calls do nothing.
	/// </summary>
	protected void DestroyWalls()
	{
		if(walls != null)
			Destroy(walls);
	}


}
