using UnityEngine;

/// <summary>
/// Moves this object to coordinata only on screens wider than needScreen pixels; narrower screens
/// keep the scene position.
/// </summary>
public class objectCoorinator : MonoBehaviour {

	public int needScreen;
	public Vector3 coordinata;

	// Use this for initialization
	void Start () {

		if(Screen.width > needScreen)
		{
			transform.position = coordinata;
		}

	
	}
	 
	// Update is called once per frame
	void Update () {

	}
}
