using UnityEngine;

public class winningScore : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Refreshes every frame so the shown score follows gameController.score.
		GetComponent<TextMesh>().text = "" + gameController.score;
	}
}
