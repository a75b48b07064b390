using UnityEngine;
using PreviewLabs;
public class uchuchchuLevels : MonoBehaviour {

	public int ayiruv;
	// Use this for initialization
	void Start () {
	// Shows progress within a world of 20 levels; for example level 27 with ayiruv 20 reads 7/20.
	int level = PreviewLabs.PlayerPrefs.GetInt("level");
		level = level - ayiruv;
		GetComponent<TextMesh>().text = "" + level +"/20";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
