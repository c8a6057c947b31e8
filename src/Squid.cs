/*
 * Moves a squid leftward from 8 units right of the camera and picks its animation from its tag. It
 * stops when the player dies or the level changes, and is destroyed once past the left edge.
 * Trigger hits are handed to GameController.
 */
using UnityEngine;

public class Squid : MonoBehaviour 
{	
	// Use this for initialization
	void Start ()
	{
		// Works out to half the game velocity, leftward: velocity 6 gives -6 + 3 = -3.
		rigidbody2D.velocity = new Vector2(GameController.GetGameVelocity * -1f - GameController.GetGameVelocity * -1f / 2f, 0);
		
		// Not limited to ±2.5: 2 × 2 / 1 gives 4.
		float randomPosY = UnityEngine.Random.Range(-2.5f, 2.5f) * UnityEngine.Random.Range(-2.5f, 2.5f) / UnityEngine.Random.Range(-2.5f, 2.5f);
		
		transform.position = new Vector3(Camera.main.transform.position.x + 8, randomPosY, transform.position.z);
		
		if(this.gameObject.tag == "SquidSuper")
		{
			this.gameObject.GetComponent<Animator>().Play("SquidSuper");
		}
		else if(this.gameObject.tag == "SquidBad")
		{
			this.gameObject.GetComponent<Animator>().Play("SquidBad");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!GameController.IsPlayerAlive || GameController.IsLevelChanging)
		{
			rigidbody2D.velocity = Vector2.zero;
		}
		
		if(Camera.main.WorldToScreenPoint(transform.position).x < (-63))
		{
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		GameController.DoActionAfterCollision(collider2D, other);
	}
}
