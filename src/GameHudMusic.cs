/*
 * HUD button that flips the shared music flag on a mouse click or a single touch over its texture,
 * then shows the matching icon.
 */
using UnityEngine;

public class GameHudMusic : MonoBehaviour
{
	public Texture musicEnabled;
	public Texture musicDisabled;
	
	void Start()
	{
		if (GameController.IsMusicEnabled)
		{
			guiTexture.texture = musicEnabled;
		}
		else
		{
			guiTexture.texture = musicDisabled;
		}
	}
	
	void Update()
	{
		if (guiTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			GameController.IsMusicEnabled = ! GameController.IsMusicEnabled;
		}
		
		if (Input.touchCount == 1)
		{
			Vector3 touchPos = Input.GetTouch(0).position;
			if (guiTexture.HitTest(touchPos))
			{
				// Only the Began phase toggles, so a finger held on the button does not flip it
				// every frame.
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					GameController.IsMusicEnabled = ! GameController.IsMusicEnabled;
				}
			}
		}
		
		// The icon is refreshed each frame, so it also follows changes made to the flag elsewhere.
		if (GameController.IsMusicEnabled)
		{
			guiTexture.texture = musicEnabled;
		}
		else
		{
			guiTexture.texture = musicDisabled;
		}
	}
}
