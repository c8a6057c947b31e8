/*
 * Pause button that switches Time.timeScale between 0 and 1 on a click or a newly begun single
 * touch. It swaps its icon to match and draws a centered Paused box while time is stopped.
 */
using UnityEngine;

public class GamePlayPause : MonoBehaviour
{
	public Texture pauseButton;
	public Texture playButton;
	
	void Start()
	{
		// The play icon shows at first. Update swaps in the pause icon on its first frame if time
		// is running.
		guiTexture.texture = playButton;
	}
	
	void Update()
	{
		if (guiTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			else
			{
				Time.timeScale = 0;
			}
		}
		
		if (Input.touchCount == 1)
		{
			Vector3 touchPos = Input.GetTouch(0).position;
			if (guiTexture.HitTest(touchPos))
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Time.timeScale == 0)
					{
						Time.timeScale = 1;
					}
					else
					{
						Time.timeScale = 0;
					}
				}
			}
		}
		
		if (Time.timeScale == 0)
		{
			guiTexture.texture = playButton;
		}
		else
		{
			guiTexture.texture = pauseButton;
		}
	}
	
	void OnGUI()
	{
		// OnGUI still runs while timeScale is 0, so the Paused box keeps drawing during the pause.
		if (Time.timeScale == 0)
		{
			GUIStyle style = GUI.skin.GetStyle("Box");
			style.alignment = TextAnchor.UpperCenter;
			style.fontSize = 30;

			GUI.Box(new Rect(Screen.width/2-60,Screen.height/2-20,120,40), "Paused", style);
		}
	}
}
