/*
 * HUD button that flips the shared sound-effects flag on a mouse click or a single touch over its
 * texture, then shows the matching icon.
 */
using UnityEngine;

public class GameHudSound : MonoBehaviour
{
	public Texture fxEnabled;
	public Texture fxDisabled;
	
	void Start()
	{
		if (GameController.IsFxEnabled)
		{
			guiTexture.texture = fxEnabled;
		}
		else
		{
			guiTexture.texture = fxDisabled;
		}
	}
	
	void Update()
	{
		if (guiTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			GameController.IsFxEnabled = ! GameController.IsFxEnabled;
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
					GameController.IsFxEnabled = ! GameController.IsFxEnabled;
				}
			}
		}
		
		if (GameController.IsFxEnabled)
		{
			guiTexture.texture = fxEnabled;
		}
		else
		{
			guiTexture.texture = fxDisabled;
		}
	}
}
