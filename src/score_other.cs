using UnityEngine;

public class score_other : MonoBehaviour {
	


	void Awake () 
	{
		// Reads the score at creation, so the text shows the value added just before this object
		// was spawned.
		GetComponent<TextMesh>().text = "" + gameController.currentAddedScore;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
