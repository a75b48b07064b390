/*
 * A fruit that shatters into destroyParticle on an impact faster than magnitude. Slower impacts
 * above 4 play its bump sound when sound is on. It scores scoreAdd when it reaches a finish
 * trigger before a result is shown.
 */
using UnityEngine;

public class fruitScript : MonoBehaviour {

public int magnitude;
public GameObject destroyParticle;
public int scoreAdd;
public GameObject score;

	void OnCollisionEnter (Collision collision) {
		Vector3 relVelo = collision.relativeVelocity;
		if(relVelo.magnitude > magnitude){
			Instantiate(destroyParticle,transform.position,transform.rotation);
			Destroy(this.gameObject);
		}
		// A relative speed exactly equal to magnitude matches neither branch, so the fruit neither
		// breaks nor sounds.
		if(relVelo.magnitude < magnitude){
		if(collision.relativeVelocity.magnitude > 4f){
			if(gameController.sound == 0){
		audio.Play();
	}
	}
	}
	}
	
void OnTriggerEnter(Collider collis)
{
		if(collis.gameObject.name == "finishAll" || collis.gameObject.name == "finishBird"
			||	collis.gameObject.name == "finishCat" || collis.gameObject.name == "finishBunny"){ 
			// While a result is showing, the fruit stays in the trigger and scores nothing.
			if(!gameController.winningMode){
		gameController.score += scoreAdd;
		gameController.currentAddedScore = scoreAdd;
		Instantiate(score,collis.transform.position,Quaternion.identity);
		Destroy(this.gameObject);
		}
		}
}
}
