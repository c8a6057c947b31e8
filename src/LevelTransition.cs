/*
 * Shows the next level number and waits for a click or a single-touch start on the GameTapToPlay
 * texture. A tap plays the sound and slides this object right at 7 units per second. One second
 * later it loads the scene for the current level.
 */
using UnityEngine;
using System;

public class LevelTransition : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GameObject nextLevelText = GameObject.Find("GameNextLevel");
		
		if(nextLevelText != null)
			nextLevelText.guiText.text = String.Format("Level {0:D2}", GameController.GetGameLevel);
	}
	
	// Update is called once per frame
	void Update () 
	{
		GameObject tapToPlay = GameObject.Find("GameTapToPlay");
		
		// Touches are checked only when the mouse position misses the texture.
		if(tapToPlay.guiTexture.HitTest(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
				LetsPlay();
		}
		else if(Input.touchCount == 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Vector3 touchPos = Input.GetTouch(0).position;
				
				if(tapToPlay.guiTexture.HitTest(touchPos))
					LetsPlay();
			}
		}
	}
	
	private void LetsPlay()
	{
		if(!audio.isPlaying)
			audio.Play();
		
		rigidbody2D.velocity = new Vector2(7f, 0);
	
		Invoke("DoPlay", 1f);
	}
	
	private void DoPlay()
	{
		// Levels past 6 replay Level06; zero or negative levels fall through to Level01 below.
		if(GameController.GetGameLevel > 6)
		{
			Application.LoadLevel("Level06");
			return;
		}
		
		switch(GameController.GetGameLevel)
		{
		case 1:
			Application.LoadLevel("Level01");
			break;
		case 2:
			Application.LoadLevel("Level02");
			break;
		case 3:
			Application.LoadLevel("Level03");
			break;
		case 4:
			Application.LoadLevel("Level04");
			break;
		case 5:
			Application.LoadLevel("Level05");
			break;
		case 6:
			Application.LoadLevel("Level06");
			break;
		default:
			Application.LoadLevel("Level01");
			break;
		}
	}
}
