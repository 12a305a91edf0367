/*
 * Escape sends OnEscape to the first listed screen whose dialog is showing; if no screen has one
 * showing, the app quits.
 */
using UnityEngine;

public class EscapeControl : MonoBehaviour {


	public GameObject [] screenControl;


	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			for(int i = 0; i < screenControl.Length;i++)
			{

				if(!IsNullOrNotActive(screenControl[i]))
				{
					Debug.Log(screenControl[i].ToString());

					screenControl[i].SendMessage("OnEscape");
					break;
				}else
				{
					// This runs only after the last entry also fails the check; an empty array
					// does nothing.
					if(i == screenControl.Length - 1)
					OSHookBridge.Quit();
				}

			}


			
		}

	}

	/// <summary>
	/// Returns true for null, or for an object that has neither dialog component.
	/// </summary>
	bool IsNullOrNotActive(GameObject go)
	{

		if(go == null)
			return true;

		if (go.GetComponent<SocialNetworks>() != null)
			return !go.GetComponent<SocialNetworks>().IsDialogActive();

		if (go.GetComponent<InterNickControl>() != null)
			return !go.GetComponent<InterNickControl>().IsDialogActive();

			
		return true;
	}
}
