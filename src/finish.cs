/*
 * A finish trigger whose behaviour depends on its own GameObject name. finishAll accepts Bird, Cat
 * and Bunny. finishBird, finishCat and finishBunny accept only their own animal, and for the other
 * two they play the lose popup and set winningMode. Each accepted animal is destroyed. Through a
 * 0.01 s Invoke, this spawns a flame 3 units further along z and decrements the matching static
 * counter that gameController.Update checks for a win.
 */
using UnityEngine;

public class finish : MonoBehaviour {

public GameObject flame;
/// <summary>
/// Gates the delayed call: it is cleared when a call is scheduled and set again inside it. Animals
/// arriving within that 0.01 s window are destroyed, but only one decrement runs.
/// </summary>
private bool countmode = true;
public GameObject losePopup;
public GameObject finishParticle;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider infocoll)
{
	if(this.gameObject.name == "finishAll"){
		if(infocoll.gameObject.name == "Bird" || infocoll.gameObject.name == "Cat" || infocoll.gameObject.name == "Bunny"
			){
		if(countmode){
		Invoke("finishAll",0.01f);
		countmode = false;
		}
		Destroy(infocoll.gameObject);		
	}
	}
	else if(this.gameObject.name == "finishBird"){
		if(infocoll.gameObject.name == "Bird"){
		if(countmode){
		Invoke("finishBird",0.01f);
		countmode = false;
		}
		Destroy(infocoll.gameObject);		
	}
	else if(infocoll.gameObject.name == "Bunny" || infocoll.gameObject.name == "Cat"){
		// Checking winningMode keeps the lose animation from restarting when several wrong animals
		// arrive.
		if(!gameController.winningMode){
			losePopup.animation.Play();
			gameController.winningMode = true;	
		}
	}
	}
	else if(this.gameObject.name == "finishCat")
	{
		if(infocoll.gameObject.name == "Cat"){
		if(countmode){
		Invoke("finishCat",0.01f);
		countmode = false;
		}
		Destroy(infocoll.gameObject);
	}
	else if(infocoll.gameObject.name == "Bunny" || infocoll.gameObject.name == "Bird"){
		if(!gameController.winningMode){
			losePopup.animation.Play();
			gameController.winningMode = true;	
		}
	}	
	}
	else if(this.gameObject.name == "finishBunny")
	{
		if(infocoll.gameObject.name == "Bunny"){
		if(countmode){
		Invoke("finishBunny",0.01f);
		countmode = false;
		}
		Destroy(infocoll.gameObject);		
		}
	else if(infocoll.gameObject.name == "Cat" || infocoll.gameObject.name == "Bird"){
		if(!gameController.winningMode){
			losePopup.animation.Play();
			gameController.winningMode = true;	
		}
	}			
	}
}
void finishAll(){
	Instantiate(flame,new Vector3 (this.transform.position.x,
		this.transform.position.y,
		this.transform.position.z+3),this.transform.rotation);
		// Counters reaching zero or below take part in the win test in gameController.Update.
		gameController.winningCount -= 1;
		countmode = true;
}
void finishBird(){
	Instantiate(flame,new Vector3 (this.transform.position.x,
		this.transform.position.y,
		this.transform.position.z+3),this.transform.rotation);
		gameController.birdCount -= 1;
		countmode = true;
}
void finishCat(){
	Instantiate(flame,new Vector3 (this.transform.position.x,
		this.transform.position.y,
		this.transform.position.z+3),this.transform.rotation);
		gameController.catCount -= 1;
		countmode = true;
}
void finishBunny(){
	Instantiate(flame,new Vector3 (this.transform.position.x,
		this.transform.position.y,
		this.transform.position.z+3),this.transform.rotation);
		gameController.bunnyCount -= 1;
		countmode = true;
}
}
