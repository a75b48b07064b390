using UnityEngine;

public class LoseBox : MonoBehaviour {
	
	public GameObject popupLose;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Fires once per entry into the trap trigger. Only objects named exactly Bird, Cat or Bunny
	/// count.
	/// </summary>
	void OnTriggerEnter(Collider other){
		// Setting winningMode after the popup stops a second character from playing it again.
		if(!gameController.winningMode){
			if(other.gameObject.name == "Bird" || other.gameObject.name == "Cat" || other.gameObject.name == "Bunny"){
				popupLose.animation.Play();
				gameController.winningMode = true;
			}
		}
	}
}
