/*
 * Gives a launched character a health value and removes 3 on hard impacts when the object is named
 * Bird, Cat or Bunny; Update then shows damageMesh[1] or [2] as health drops. Update also
 * schedules random eye and mouth animations through Invoke, and eyebool and mouthbool keep at most
 * one call of each pending. Entering a finish trigger while gameController.winningMode is false
 * adds to gameController.score by health tier, spawns the matching scoreParticle and destroys the
 * object. For example, starting at 10, one hard hit leaves 7, which shows damageMesh[1] and scores
 * 5000; three hits leave 1 and score 3000.
 */
using UnityEngine;

public class picpocScript : MonoBehaviour {

	/// <summary>
	/// The tiers read 8-10, 4-7 and under 4. Health has no lower limit and can fall below 0.
	/// </summary>
	public int health = 10;

	public GameObject collisionParticle;
	/// <summary>
	/// Impact speed threshold; the relativeVelocity magnitude must be strictly greater than this.
	/// </summary>
	public int magnituda;
	public GameObject eye;
	public string[] eyeAnims;
	private bool eyebool = true;
	public GameObject mouth;
	public AudioClip mouthSound;
	public AudioClip collisionSound;
	private bool mouthbool = true;

	/// <summary>
	/// Update enables index 1 at health 4-7 and index 2 below 4, hiding the others; at 8-10 it
	/// leaves them as set in the scene.
	/// </summary>
	public GameObject[] damageMesh;
	
	public Transform healthParticle;

	public GameObject[] scoreParticle;
	/// <summary>
	/// Cleared before Destroy, so a second finish trigger entered before the object is removed at
	/// frame end does not score again.
	/// </summary>
	private bool scoremode = true;

	/// <summary>
	/// The finish trigger just entered. The score particle spawns 0.1 left of its position, 2 up
	/// and 1 further in z.
	/// </summary>
	private GameObject collidedObj;


	/// <summary>
	/// Any hit faster than magnituda plays the collision sound once, but only Bird, Cat or Bunny
	/// lose 3 health.
	/// </summary>
	void OnCollisionEnter (Collision coll)
	{

		// The sound plays for any object on a fast hit. The three blocks apply damage only for
		// their own name, each spawning collisionParticle 1 unit less in z than the first contact
		// point.
		if(coll.relativeVelocity.magnitude > magnituda)
		{
			audio.PlayOneShot(collisionSound);
			if(gameObject.name == "Bird")
			{
				if(collisionParticle != null)
				{
					Instantiate(collisionParticle, new Vector3(coll.contacts[0].point.x, coll.contacts[0].point.y, coll.contacts[0].point.z - 1.0f), transform.rotation);
				}
				health -= 3;
			}
		}

		if(coll.relativeVelocity.magnitude > magnituda)
		{
			if(gameObject.name == "Cat")
			{
				if(collisionParticle != null)
				{
					Instantiate(collisionParticle, new Vector3(coll.contacts[0].point.x, coll.contacts[0].point.y, coll.contacts[0].point.z - 1.0f), transform.rotation);
				}
				health -= 3;
			}
		}

		if(coll.relativeVelocity.magnitude > magnituda)
		{
			if(gameObject.name == "Bunny")
			{
				if(collisionParticle != null)
				{
					Instantiate(collisionParticle, new Vector3(coll.contacts[0].point.x, coll.contacts[0].point.y, coll.contacts[0].point.z - 1.0f), transform.rotation);
				}
				health -= 3;
			}
		}
	}


	void OnTriggerEnter (Collider collis) 
	{
		// No finishing while gameController.winningMode is on.
		if(gameController.winningMode == false)
		{
		// finishAll accepts any character; the other three triggers accept only the character with
		// the matching name.
		if(collis.gameObject.name == "finishAll" && scoremode == true) {
			collidedObj = collis.gameObject;
			finishAll ();
			// Set after the finish method, which sets it back to true, so false is what holds
			// until Destroy takes effect.
			scoremode = false;
			Destroy(gameObject);
		}
		if(collis.gameObject.name == "finishBird" && gameObject.name == "Bird" && scoremode == true) {
			collidedObj = collis.gameObject;
			finishBird ();
			scoremode = false;
			Destroy(gameObject);
		}
		if(collis.gameObject.name == "finishCat" && gameObject.name == "Cat" && scoremode == true) {
			collidedObj = collis.gameObject;
			finishCat ();
			scoremode = false;
			Destroy(gameObject);
		}
		if(collis.gameObject.name == "finishBunny" && gameObject.name == "Bunny" && scoremode == true) {
			collidedObj = collis.gameObject;
			finishBunny ();
			scoremode = false;
			Destroy(gameObject);
				}
		}
	}

	void Start () 
	{
		
	}

	void Update () 
	{
		// Health 8 and above changes nothing here.
		if (health <= 7 && health >=4) {
				damageMesh [0].renderer.enabled = false;
				damageMesh [1].renderer.enabled = true;
				damageMesh [2].renderer.enabled = false;
		} else if (health < 4) {
			damageMesh [0].renderer.enabled = false;
			damageMesh [1].renderer.enabled = false;
				damageMesh [2].renderer.enabled = true;
				} 
			
		
		// The flag drops to false as soon as Invoke is queued, so only one EyePlay is pending.
		// EyePlay sets it back, starting a new 6 to 14 s delay each cycle.
		if (eyebool == true) {
			Invoke ("EyePlay", Random.Range (6, 15));
			eyebool = false;
		}
		// The same cycle for the mouth with 6 to 19 s delays, skipped when no mouth is assigned.
		if (mouthbool == true && mouth != null) {
			Invoke ("MouthPlay", Random.Range (6, 20));
			mouthbool = false;
				} else {
			return;
				}

	}

	void EyePlay()
	{
		// The integer Random.Range leaves out its upper bound, so any entry of eyeAnims can play.
		eye.animation.Play (eyeAnims [Random.Range (0, eyeAnims.Length)]);
		eyebool = true;
	}

	void MouthPlay()
	{
		mouth.animation.Play ("mouth");
		// The mouth sound plays only when gameController.sound is 0.
		if(gameController.sound == 0)
		{
			audio.PlayOneShot (mouthSound);
		}
		mouthbool = true;
	}

	void finishAll()
	{
		// Example: health 6 fails the first test, adds 5000 and spawns scoreParticle[1]. The tiers
		// cover health up to 10; a value above 10 adds nothing and spawns no particle.
		if (health <= 10 && health > 7) {
			gameController.score += 10000;
			Instantiate(scoreParticle[0], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health <= 7 && health >=4) {
				gameController.score += 5000;
			Instantiate(scoreParticle[1], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health < 4) {
				gameController.score += 3000;
			Instantiate(scoreParticle[2], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				} 

		scoremode = true;
	}

	/// <summary>
	/// finishBird, finishCat and finishBunny score exactly like finishAll; only the trigger that
	/// calls them differs.
	/// </summary>
	void finishBird()
	{
		if (health <= 10 && health > 7) {
			gameController.score += 10000;
			Instantiate(scoreParticle[0], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health <= 7 && health >=4) {
				gameController.score += 5000;
			Instantiate(scoreParticle[1], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health < 4) {
				gameController.score += 3000;
			Instantiate(scoreParticle[2], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				} 
		
		scoremode = true;
	}

	void finishCat()
	{
		if (health <= 10 && health > 7) {
			gameController.score += 10000;
			Instantiate(scoreParticle[0], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health <= 7 && health >=4) {
				gameController.score += 5000;
			Instantiate(scoreParticle[1], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health < 4) {
				gameController.score += 3000;
			Instantiate(scoreParticle[2], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				} 

		scoremode = true;
	}

	void finishBunny()
	{
		if (health <= 10 && health > 7) {
			gameController.score += 10000;
			Instantiate(scoreParticle[0], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health <= 7 && health >=4) {
				gameController.score += 5000;
			Instantiate(scoreParticle[1], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				}
		if (health < 4) {
				gameController.score += 3000;
			Instantiate(scoreParticle[2], new Vector3(collidedObj.transform.position.x - 0.1f, collidedObj.transform.position.y + 2.0f, collidedObj.transform.position.z + 1.0f), Quaternion.identity);
				} 
		
		scoremode = true;
	}
}
