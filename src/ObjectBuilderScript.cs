/*
 * Builds scene content from Resources: BuildObject adds one Fasadec prefab as a child, and SetStat
 * places pairs of text labels at the trigger positions, ordered by z.
 */
using UnityEngine;

public class ObjectBuilderScript : MonoBehaviour {





	public Transform triggers;

	public void BuildObject()
	{

		// The name check, together with the rename below, keeps repeated calls to a single facade.
		if(transform.FindChild("Fasadec") != null)
			return;


		GameObject facade = Instantiate(Resources.Load("Fasadec"), transform.position , Quaternion.identity) as GameObject;

		facade.transform.parent = transform;
		facade.name = "Fasadec";

	
	}


	Vector3 spawnPoint;









	string[]  statistics = new string[]{
		"34,75%",
		"25,36%",
		"14,82%",
		"4,04%",
		"0,42%",
		"9,95%",
		"3,29%",
		"2,13%",
		"1,71%",
		"1,64%",
		"0,29%",
		"0,69%",
		"0,74%",				
	};

	string[]  stat2 = new string[]{
		"35%",
		"39%",
		"37%",
		"16%",
		"2%",
		"48%",
		"31%",
		"29%",
		"33%",
		"47%",
		"16%",
		"45%",
		"87%",				
	};
	



	public void SetStat()
	{
		float[] triggerPositions = new float[triggers.childCount];

		for (int i = 0; i < triggers.childCount; i++)
		{
			
			
			triggerPositions[i] = triggers.GetChild(i).transform.position.z ;
		}
		
		
		// Sorting puts label i at the i-th trigger counted from the front in z.
		System.Array.Sort(triggerPositions);

		for (int i = 0; i < triggerPositions.Length; i++)
		{
			
			Debug.Log(triggerPositions[i]);
		}







		// At least 13 trigger children are needed, one for each entry. stat2 is read at the same
		// index, and its label sits 2 units higher at y 6, unscaled, while the first label is
		// halved.
		for(int i = 0; i < statistics.Length;i++)
		{
			Vector3 spawnP = new Vector3(0.3f,4,triggerPositions[i]);

		GameObject statLabel = Instantiate(Resources.Load("Stat"),spawnP,Quaternion.identity) as GameObject;
			statLabel.GetComponent<TextMesh>().text = statistics[i];
			

		


			statLabel.transform.localScale *= 0.5f;


			GameObject stat2Label = Instantiate(Resources.Load("Stat"),spawnP + Vector3.up * 2,Quaternion.identity) as GameObject;

			stat2Label.GetComponent<TextMesh>().text = stat2[i];

		}


		


	}




}
