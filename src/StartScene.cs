/*
 * Runs the title screen: it mirrors the effects setting onto its audio every frame, shows the
 * player's squid count and quits on Escape. A tap on GameTapToPlay starts a new game, slides this
 * object right and loads Level01 after one second.
 */
using UnityEngine;
using System;

public class StartScene : MonoBehaviour 
{
	public GameObject playerPlacar;
	
	// Use this for initialization
	void Start()
	{
		audio.mute = !GameController.IsFxEnabled;
		
		if(playerPlacar != null)
			playerPlacar.guiText.text = String.Format("Squids {0:D3}", GameController.PlayerPoints);
	}
	
	// Update is called once per frame
	void Update()
	{
		audio.mute = !GameController.IsFxEnabled;
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		GameObject tapToPlay = GameObject.Find("GameTapToPlay");
		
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
	
	void LetsPlay()
	{
		if(!audio.isPlaying)
			audio.Play();
		
		rigidbody2D.velocity = new Vector2(7f, 0);
		
		// Novo jogo...
		GameController.NewGame();
		
		Invoke("DoPlay", 1f);
	}
	
	void DoPlay()
	{
		Application.LoadLevel("Level01");
	}
}
