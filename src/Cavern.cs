/*
 * Passes trigger hits to GameController's collision handler, but only while the player is alive.
 */
using UnityEngine;

public class Cavern : MonoBehaviour {
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if ( GameController.IsPlayerAlive )
		{
			GameController.DoActionAfterCollision(collider2D, other);
		}
	}
}
