/*
 * Drives the player each frame. It keeps the horizontal speed at the game velocity, applies jump
 * forces from the Jump button or a single touch, and tilts the body up while rising and back down
 * otherwise. Touches on the music or sound HUD buttons return early, so toggling those does not
 * also jump. When the player dies or the level changes, it schedules a scene load instead.
 */
using UnityEngine;

public class DolphyPlayer : MonoBehaviour
{
	
	private bool jumpUp;
	private Vector2 jumpForce = new Vector2(0f, 0.5f);
	private Vector2 jumpForceStationary = new Vector2(0f, 3f);
	
	void Start()
	{
		audio.mute = ! GameController.IsFxEnabled;
	}
	
	void Update()
	{
		audio.mute = ! GameController.IsFxEnabled;
		
		if (! GameController.IsPlayerAlive)
		{
			GameObject camera = GameObject.Find("GameMainCamera");
			camera.audio.Stop();
			
			Invoke("GameOver", 4.2f);
		}
		else
		{
			if (GameController.IsLevelChanging)
			{
				Invoke("NextLevel", 2f);
			}
				
			gameObject.rigidbody2D.velocity = new Vector2(GameController.GetGameVelocity, gameObject.rigidbody2D.velocity.y);
			
			if (Input.GetButton("Jump")) 
			{
				Jump(true);
			}
			
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					Vector3 touchPos = Input.GetTouch(0).position;
					
					GameObject hudSound = GameObject.Find("GameHudSound");
					GameObject hudMusic = GameObject.Find("GameHudMusic");
					if (hudMusic == null || hudSound == null)
					{
						// A held (stationary) touch pushes with the stronger force, while a touch
						// that has just begun uses the weak one.
						Jump(Input.GetTouch(0).phase == TouchPhase.Stationary);
					}
					else
					{
						if (hudMusic.guiTexture.HitTest(touchPos))
						{
							return;
						}
						
						if (hudSound.guiTexture.HitTest(touchPos))
						{
							return;
						}
						
						Jump(Input.GetTouch(0).phase == TouchPhase.Stationary);
					}
				}
			}
			
			// The tilt rises 5 degrees per frame until it passes 20 (20 becomes 25). Then jumpUp
			// clears and the tilt falls 5 per frame until it reaches -20.
			if (jumpUp)
			{
				if (rigidbody2D.rotation <= 20)
				{
					rigidbody2D.rotation = rigidbody2D.rotation + 5;
				}
				else
				{
					jumpUp = false;
				}
			}
			else
			{
				if (rigidbody2D.rotation > -20)
				{
					rigidbody2D.rotation = rigidbody2D.rotation - 5;
				}
			}
		}		
	}
	
	private void Jump(bool isStationary)
	{
		jumpUp = true;
		
		if (!audio.isPlaying)
		{
			audio.Play();
		}
		
		if (isStationary)
		{
            rigidbody2D.AddForce(jumpForceStationary);
		}
		else
		{
			rigidbody2D.AddForce(jumpForce);
		}
	}
	
	private void NextLevel()
	{
		Application.LoadLevel("LevelTransition");
	}
	
	public void GameOver() 
	{
		Application.LoadLevel("GameOver");
	}
}
