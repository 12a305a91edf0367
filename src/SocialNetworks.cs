/*
 * Manages the lock on Jump2. ShowLockedInfo pauses the game and shows a Facebook or VK panel
 * chosen by system language. OnOpenPage saves the PlayerPrefs key that Jumping checks, removes the
 * lock icon and opens the page. OnLater or Escape closes the panel and resumes time.
 */
using UnityEngine;



public class SocialNetworks : Window, Dialog {

	public SocialNetwork currentSocailNetwork;


	public string facebookPage;
	public string vkPage;

	public UISprite lockedButton;
	public GameObject vkLock, fbLock;


	void Start()
	{
		

		// A Russian system language picks VK; every other language picks Facebook.
		if(Application.systemLanguage == SystemLanguage.Russian)
		{
			currentSocailNetwork = SocialNetwork.vk;
		}
		else
		{
			currentSocailNetwork = SocialNetwork.facebook;
		}
			

		if(PlayerPrefs.HasKey("SocialNetworkRedirected"))
		{
			DestroyLockIcon();
		}

	}


	public void HideAll()
	{

		fbLock.SetActive(false);
		vkLock.SetActive(false);
		lockedButton.color = new Color(255, 255, 255);
		Time.timeScale = 1;

	}


	public void ShowLockedInfo()
	{

		// The game stays paused until HideAll sets timeScale back to 1, and the button stays
		// disabled until then.
		Time.timeScale = 0;
		lockedButton.GetComponent<UIButton>().enabled = false;


		
		lockedButton.color = new Color(255, 0, 0);
		if(currentSocailNetwork == SocialNetwork.facebook)
		{
			fbLock.SetActive(true);

		}
		else
		{
			vkLock.SetActive(true);
		}

	}


	public void OnLater()
	{
		HideAll();
		lockedButton.GetComponent<UIButton>().enabled = true;
	}


	public override void OnEscape()
	{
		OnLater();
		Debug.Log("SomeThing");
	}

	/// <summary>
	/// Only the current network's panel is checked; EscapeControl uses this to decide whether
	/// Escape goes to this dialog.
	/// </summary>
	public override bool IsDialogActive()
	{

		if(currentSocailNetwork == SocialNetwork.facebook)
		{
			return 	fbLock.activeInHierarchy;

		}
		else
		{
			return 	vkLock.activeInHierarchy;
		}

	}

	public void OnOpenPage()
	{
		PlayerPrefs.SetString("SocialNetworkRedirected", currentSocailNetwork.ToString());
		lockedButton.GetComponent<UIButton>().enabled = true;
		
		DestroyLockIcon();
		if(currentSocailNetwork == SocialNetwork.facebook)
		{
			Application.OpenURL(facebookPage);
			
		}
		else
		{
			Application.OpenURL(vkPage);
		}


		
	}





	/// <summary>
	/// On any focus change after the page was opened, an open panel is closed and time resumes.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		


		if(PlayerPrefs.HasKey("SocialNetworkRedirected"))
		{
			if(fbLock.activeInHierarchy || vkLock.activeInHierarchy)
			       OnLater();
		}



	}


	public void DestroyLockIcon()
	{
		Transform lockIcon = lockedButton.transform.FindChild("Lock");
		if(lockIcon != null)
			Destroy(lockIcon.gameObject);

	}
	

}
