/*
 * Camera follows only the player's x and starts the level through GameController. Its music mute
 * follows the music toggle, Escape returns to the Start scene, and a corner box shows the
 * remaining super time while the player is super.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	Vector3 newPosition;
    public GameObject player;

	void Start()
	{	
		audio.mute = ! GameController.IsMusicEnabled;
		
		newPosition = transform.position;
		GameController.StartLevel();
	}
	
	void Update()
	{
		audio.mute = ! GameController.IsMusicEnabled;
		
        newPosition.x = player.transform.position.x;
        transform.position = newPosition;
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Start");
		}
	}
	
	void OnGUI()
	{
		if (GameController.IsPlayerSuper)
		{
			GUIStyle style = GUI.skin.GetStyle("Box");
			style.alignment = TextAnchor.UpperCenter;
			style.fontSize = 30;
			
			GUI.Box(new Rect(Screen.width - 50, 10, 40, 40), GameController.PlayerSuperTimeLeft.ToString(), style);
		}
	}
}
