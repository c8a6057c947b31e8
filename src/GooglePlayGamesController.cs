/*
 * Activates Play Games as the Social backend and tries sign-in at Start, ignoring the result. The
 * podium and trophy buttons drawn in OnGUI open leaderboards and achievements. When the user is
 * not signed in, they sign in first and open the UI from the callback whatever the result.
 */
using UnityEngine;


using GooglePlayGames;

public class GooglePlayGamesController : MonoBehaviour {

	public Texture podium;
	public Texture trophy;

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate ();

		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate((bool success) => {
			});
		}
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(5, Screen.height - 190, 151, 105), podium, new GUIStyle()))
		{
			if (!Social.localUser.authenticated)
                Social.localUser.Authenticate((bool success) => Social.ShowLeaderboardUI());
			else
				Social.ShowLeaderboardUI();
		}

		if(GUI.Button(new Rect(165, Screen.height - 190, 105, 105), trophy, new GUIStyle()))
		{
			if (!Social.localUser.authenticated)
				Social.localUser.Authenticate((bool success) => Social.ShowAchievementsUI());
			else
				Social.ShowAchievementsUI();
		}
	}
}
