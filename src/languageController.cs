/*
 * Each frame, sets the TextMesh text and scale to the English pair when the stored language is 0,
 * otherwise the Uzbek pair.
 */
using UnityEngine;

public class languageController : MonoBehaviour {

public string english;
public string uzbek;

public Vector3 sizeUZB;
public Vector3 sizeENG;

	void Start () {
	
	}
	
	void Update () {
	if(PreviewLabs.PlayerPrefs.GetInt("language") == 0){
		GetComponent<TextMesh>().text = english;
		transform.localScale = sizeENG;
	}
	else{
		GetComponent<TextMesh>().text = uzbek;
		transform.localScale = sizeUZB;
	}
	}
}
