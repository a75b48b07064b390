using UnityEngine;


public class BGtest1 : MonoBehaviour 
{
	

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves a tenth of a unit per frame while the key is held, so speed depends on frame rate.
		if (Input.GetKey (KeyCode.UpArrow) )
		transform.position = transform.position + Vector3.up /10;
		if (Input.GetKey (KeyCode.DownArrow) )
			transform.position = transform.position + (-Vector3.up) /10;
		
	}



}
