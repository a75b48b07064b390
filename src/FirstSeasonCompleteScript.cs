/*
 * On start it writes 1 under "cloudout", shows one of two title objects depending on the stored
 * "language" value, then schedules four particle spawns at 1, 1.5, 2 and 7 seconds and a switch to
 * the "Intro" scene at 9.5 seconds.
 */
using UnityEngine;

public class FirstSeasonCompleteScript : MonoBehaviour {
	
	public GameObject transform1;
	public GameObject transform2;
	public GameObject transform3;
	public GameObject transform4;
	
	public GameObject particle;
	public GameObject particle1;
	public GameObject particle2;
	
	public GameObject summer;
	
	
	public GameObject yoz;
					   
	
	// Use this for initialization
	void Start () {
		PreviewLabs.PlayerPrefs.SetInt("cloudout",1);
		// Language 0 shows summer and hides yoz; any other value does the reverse.
		if(PreviewLabs.PlayerPrefs.GetInt("language") == 0){
			yoz.renderer.enabled = false;
			summer.renderer.enabled = true;
		}
		else{
			yoz.renderer.enabled = true;
			summer.renderer.enabled = false;
		}
		
		// Invoke finds these methods by their name string, so renaming one of them means updating
		// the matching string here.
		Invoke("CreateFirst",1f);
		Invoke("CreateSecond",1.5f);
		Invoke("CreateThird",2f);
		Invoke("CreateFourth",7f);
		Invoke("LoadMain",9.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CreateFirst(){
		Instantiate(particle,transform1.transform.position,transform1.transform.rotation);
	}
	
	void CreateSecond(){
		Instantiate(particle,transform2.transform.position,transform2.transform.rotation);
	}
	
	void CreateThird(){
		Instantiate(particle1,transform3.transform.position,transform3.transform.rotation);
	}
	
	void CreateFourth(){
		Instantiate(particle2,transform4.transform.position,transform4.transform.rotation);
	}
	
	void LoadMain(){
		Application.LoadLevel("Intro");
	}
}
