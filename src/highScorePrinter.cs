/*
 * Shows the stored best score for the current scene, read once at start.
 */
using UnityEngine;

public class highScorePrinter : MonoBehaviour {

	void Start () {
		GetComponent<TextMesh>().text = "" + PreviewLabs.PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score");
	}
	
	void Update () {
	
	}
}
