using UnityEngine;

public class ObjectBuilderScript : MonoBehaviour {





	public Transform triggers;

	/// <summary>
	/// Returns early if a "Fasadec" child already exists, so repeated calls add only one copy.
	/// </summary>
	public void BuildObject()
	{

		if(transform.FindChild("Fasadec") != null)
			return;


		GameObject eField = Instantiate(Resources.Load("Fasadec"), transform.position , Quaternion.identity) as GameObject;

		eField.transform.parent = transform;
		eField.name = "Fasadec";

	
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
	



	/// <summary>
	/// Places two labels per statistics entry at the sorted trigger z positions; this needs at
	/// least 13 triggers.
	/// </summary>
	public void SetStat()
	{
		float[] arrayFloat = new float[triggers.childCount];

		for (int i = 0; i < triggers.childCount; i++)
		{
			
			
			arrayFloat[i] = triggers.GetChild(i).transform.position.z ;
		}
		
		
		System.Array.Sort(arrayFloat);

		for (int i = 0; i < arrayFloat.Length; i++)
		{
			
			Debug.Log(arrayFloat[i]);
		}







		for(int i = 0; i < statistics.Length;i++)
		{
			Vector3 spawnP = new Vector3(0.3f,4,arrayFloat[i]);

		GameObject stammmm = Instantiate(Resources.Load("Stat"),spawnP,Quaternion.identity) as GameObject;
			stammmm.GetComponent<TextMesh>().text = statistics[i];
			

		


			stammmm.transform.localScale *= 0.5f;


			// The second label sits 2 units above the first and keeps full scale.
			GameObject stammmm2 = Instantiate(Resources.Load("Stat"),spawnP + Vector3.up * 2,Quaternion.identity) as GameObject;

			stammmm2.GetComponent<TextMesh>().text = stat2[i];

		}


		


	}




}
