/*
 * At start, the TextMesh text is replaced with the localized string for locolizationKey.
 */
using UnityEngine;

public class HelpLocalization : MonoBehaviour {

	public string locolizationKey;


	void Start () {
		gameObject.GetComponent<TextMesh>().text = Localization.Localize(locolizationKey);
	
	}
	

}
