using UnityEngine;


/// <summary>
/// Follows the target's x exactly but divides its y by move, so the layer moves on y at a slower
/// rate; move must not be zero.
/// </summary>
public class BGtest : MonoBehaviour 
{
	public Transform trans;
	public float move;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = new Vector3 (trans.position.x , (trans.position.y / move), transform.position.z);
	}



}
