/*
 * Places a bubble at the camera's x, drifts it left while a tiny constant upward force speeds its
 * rise, and destroys it once it is 196 pixels above the screen top.
 */
using UnityEngine;

public class Bubbles : MonoBehaviour
{
	
	private Vector2 velocity = new Vector2(-0.2f, 0);
	private Vector2 force = new Vector2(0, 0.0001f);
	
	void Start()
	{
		audio.mute = ! GameController.IsFxEnabled;
		
		transform.position = new Vector3(Camera.main.transform.position.x, transform.position.y, transform.position.z);
		rigidbody2D.velocity = velocity;
	}
	
	void Update ()
	{
		audio.mute = ! GameController.IsFxEnabled;
		
		rigidbody2D.AddForce(force);
		
		if(Camera.main.WorldToScreenPoint(transform.position).y > Screen.height + 196)
		{	
			Destroy(gameObject);
		}	
	}
}
