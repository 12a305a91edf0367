using UnityEngine;

public class NextLevelLoader : MonoBehaviour {

	private bool loadingStarted;
	
	// Update is called once per frame
	void Update () {
		
		// The flag makes the load of scene index 1 start only once, on the first frame.
		if(!loadingStarted)
		{
			loadingStarted = true;
			Application.LoadLevel(1);
		}
		
	}
}
