/*
 * Gives the first child of builbord-picture a random numeric name and a FullScreenBanner component
 * at start.
 */
using UnityEngine;

public class BannerLoader : MonoBehaviour {
	private GameObject pic;
	void Start () {
		pic = gameObject.transform.FindChild ("builbord-picture").GetChild (0).gameObject;
		// The int overload of Random.Range excludes its upper bound, so names range from 0 to
		// 9999.
		pic.name = Random.Range (0, 10000).ToString();
		pic.AddComponent<FullScreenBanner> ();
	}
	void OnTriggerEnter(Collider other) {
	}
}
