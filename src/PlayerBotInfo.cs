using UnityEngine;

public class PlayerBotInfo : MonoBehaviour {

 float startPosY;
	// Use this for initialization
	void Start () 
    {
		transform.FindChild("Countrty").GetComponent<TextMesh>().text = StaticShit.GetCountry();
		transform.FindChild("Nick").GetComponent<TextMesh>().text = StaticShit.GetName();
		startPosY = transform.position.y;
	
	}
	
	// Update is called once per frame
	public void Update () 
    {
		// The label removes itself once its parent bot has fallen; the parent must have a
		// JumpingBot.
		if(transform.parent.gameObject.GetComponent<JumpingBot>().triggered )
			Destroy(gameObject);
    }
}
