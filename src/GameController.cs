/*
 * Keeps the game's shared state in static fields: sound settings, score, level, whether the player
 * lives or the level is changing, and when super mode ends. NewGame resets score and level for a
 * run, StartLevel resets one level's state, and DoActionAfterCollision turns each trigger on the
 * player into points, a kill or a level change.
 */
using UnityEngine;

public static class GameController
{
	public static bool IsFxEnabled = true;
	public static bool IsMusicEnabled = true;
	public static float LastEnemyYPosition;
	public static int PlayerPoints;
	public static int GetGameLevel = 1;
	public static bool IsPlayerAlive;
	public static bool IsLevelChanging;
	
	private static float superModeEndTime;
	
	public static float GetGameVelocity
	{
		// Level 1 gives 4 and level 2 gives 5.
		get { return 3f + GetGameLevel; }
	}
	
	// Whole seconds of super mode left, on the game clock, so a pause stops it.
	public static int PlayerSuperTimeLeft
	{
		get { return (int)System.Math.Ceiling(System.Math.Max(0f, superModeEndTime - Time.time)); }
	}
	
	public static bool IsPlayerSuper
	{
		get { return PlayerSuperTimeLeft > 0; }
	}
	
	public static void NewGame()
	{
		PlayerPoints = 0;
		GetGameLevel = 1;
	}
	
	public static void StartLevel()
	{
		IsPlayerAlive = true;
		IsLevelChanging = false;
		superModeEndTime = 0;
	}
	
	// collider is the squid, enemy or cavern whose trigger fired; only the player's touch counts.
	public static void DoActionAfterCollision(Collider2D collider, Collider2D other)
	{
		// After death, or once the level is won, touches change nothing.
		if (other.GetComponent<DolphyPlayer>() == null || ! IsPlayerAlive || IsLevelChanging)
		{
			return;
		}
		
		switch (collider.tag)
		{
		case "Squid":
			PlayerPoints++;
			Object.Destroy(collider.gameObject);
			break;
		case "SquidSuper":
			PlayerPoints++;
			superModeEndTime = Time.time + 10;
			Object.Destroy(collider.gameObject);
			break;
		case "SquidBad":
			PlayerPoints = System.Math.Max(0, PlayerPoints - 1);
			Object.Destroy(collider.gameObject);
			break;
		default:
			// Super mode beats enemies only, so a cavern still kills a super player.
			if (collider.GetComponent<Enemy>() != null && IsPlayerSuper)
			{
				Object.Destroy(collider.gameObject);
			}
			else if (collider.GetComponent<Enemy>() != null || collider.GetComponent<Cavern>() != null)
			{
				IsPlayerAlive = false;
			}
			break;
		}
		
		// Points add up across levels, because StartLevel never clears them: the 10th point ends
		// level 1 and the 20th ends level 2.
		if (PlayerPoints >= GetGameLevel * 10)
		{
			IsLevelChanging = true;
			GetGameLevel++;
		}
	}
}
