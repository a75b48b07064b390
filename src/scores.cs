using UnityEngine;

public class scores : MonoBehaviour {

	void Awake () 
	{
		// Plays the default animation as soon as the object is created.
		animation.Play();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
