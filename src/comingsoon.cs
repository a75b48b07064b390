using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class comingsoon : MonoBehaviour {
	
	public Material materialUZ;
	public Material materialEN;
	
	// Use this for initialization
	void Start () {
		// A "language" of 0 selects English. Any other value selects the UZ material.
		if(PlayerPrefs.GetInt("language") == 0)
		{
			renderer.sharedMaterial = materialEN;
		}else
		{
			renderer.sharedMaterial = materialUZ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
