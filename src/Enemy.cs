/*
 * Launches an enemy leftward from 8 units right of the camera at a random height, twice as fast
 * when its name contains Boss. It stops the enemy when play halts and removes it once it is past
 * the left edge.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	void Start()
	{
		audio.mute = ! GameController.IsFxEnabled;
		
		if (rigidbody2D.name.Contains("Boss"))
		{
			rigidbody2D.velocity = new Vector2(GameController.GetGameVelocity * (-1) * 2, 0);
		}
		else
		{
			rigidbody2D.velocity = new Vector2(GameController.GetGameVelocity * (-1), 0);
		}
		
		float randomY = 0;
		// Draws repeat while the value rounds to the same whole number as the last enemy's height,
		// or lies outside ±3. The product over quotient of three draws often lands outside that
		// range.
		while (System.Convert.ToInt32(randomY) == System.Convert.ToInt32(GameController.LastEnemyYPosition) || randomY > 3 || randomY < -3)
		{
			randomY = Random.Range(-3f, 3f) * Random.Range(-3f, 3f) / Random.Range(-3f, 3f);
		}
		GameController.LastEnemyYPosition = randomY;
		
		transform.position = new Vector3(Camera.main.transform.position.x + 8, randomY, transform.position.z);
	}
	
	void Update()
	{
		audio.mute = ! GameController.IsFxEnabled;
		
		if ( ! GameController.IsPlayerAlive ||
			GameController.IsLevelChanging)
		{
			rigidbody2D.velocity = Vector2.zero;
		}
		
		if(Camera.main.WorldToScreenPoint(transform.position).x < -190)
		{	
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		GameController.DoActionAfterCollision(collider2D, other);
	}
}
