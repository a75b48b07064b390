/*
 * When spawned, plays one random clip from dynamicMeshSound if the sound setting is 0; the array
 * must not be empty.
 */
using UnityEngine;

public class destroyParticle : MonoBehaviour {

public AudioClip[] dynamicMeshSound;

	void Start () {
		if(gameController.sound == 0){
		audio.PlayOneShot(dynamicMeshSound[Random.Range(0,dynamicMeshSound.Length)]);
		}
	}
	
	void Update () {
	
	}
}
