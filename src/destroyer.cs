/*
 * Handles level taps: a touched "delete" object is swapped for dynamicMesh1 at the same pose
 * unless a result is showing, and "next" clears winningMode.
 */
using UnityEngine;

public class destroyer : MonoBehaviour {

public GameObject dynamicMesh1;

	void Start () {
	
	}
	
	void Update () {
		TapSelect();
	}
	
	void TapSelect(){
		foreach(Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began){
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit info;
					if(Physics.Raycast(ray,out info)){
						if(info.transform.gameObject.name == "delete" && !gameController.winningMode){
							// The pose is still readable after Destroy because Unity removes the
							// object only at the end of the frame.
							Destroy(info.transform.gameObject);
							Instantiate(dynamicMesh1,info.transform.position,info.transform.rotation);
						}
						if(info.transform.gameObject.name == "next"){
							gameController.winningMode = false;
						}
				}
			}
		}
	}
}
