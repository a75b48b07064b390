using UnityEngine;
using PreviewLabs;
public class uchuchchuLevels : MonoBehaviour {

	public int ayiruv;
	// Use this for initialization
	void Start () {
	// Shows progress within a world of 20 levels; for example level 27 with ayiruv 20 reads 7/20.
	int a = PreviewLabs.PlayerPrefs.GetInt("level");
		a = a - ayiruv;
		GetComponent<TextMesh>().text = "" + a +"/20";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
