/*
 * A breakable piece that starts muted and plays its sound on hard hits. When it enters one of the
 * four finish triggers, it adds scoreAdd to the level score, spawns its effects and removes
 * itself.
 */
using UnityEngine;

public class dynamicMesh : MonoBehaviour {

public int scoreAdd;
public int magnitude;
public GameObject finishDestroyPart;
public GameObject score;

	void Start () {
	audio.volume = 0f;
	}

	void OnCollisionEnter (Collision collision) {
		// The comparison is strict, so an impact at exactly magnitude plays nothing.
		if(collision.relativeVelocity.magnitude > magnitude){
			if(gameController.sound == 0){
		audio.Play();
	}
	}
	}
	void OnTriggerEnter(Collider collis)
{
		if(collis.gameObject.name == "finishAll" || collis.gameObject.name == "finishBird"
			||	collis.gameObject.name == "finishCat" || collis.gameObject.name == "finishBunny"){ 
				gameController.currentAddedScore = scoreAdd;
				gameController.score += scoreAdd;
		// The score popup spawns only when finishDestroyPart is set, but the score is added either
		// way.
		if(finishDestroyPart != null){
		Instantiate(finishDestroyPart,collis.transform.position,Quaternion.identity);
		Instantiate(score,collis.transform.position,Quaternion.identity);
		}
		Destroy(this.gameObject);
		}
}
	
	void Update () {
	
	}
}
