/*
 * Schedules repeating spawns of bubbles, squid and enemies for the current level, and rewrites the
 * HUD score and level text every frame. Each spawn method checks GameController flags before
 * instantiating. No spawn happens while a level is changing. Apart from bubbles, nothing spawns
 * after the player dies. One squid prefab serves three kinds: it is retagged just before each
 * Instantiate, so the tag set at that moment decides the kind of the copy.
 */
using UnityEngine;

public class CreateGameObjects : MonoBehaviour
{
	public GameObject bubbles;
	public GameObject squid;
	public GameObject enemy;
	public GameObject enemyBoss;
	
	void Start()
	{
		InvokeRepeating("DoBubbles", 1f, 10f);	
		DoGameObjects();
	}
	
	void Update()
	{
		GameObject hudSquidText = GameObject.Find("GameHudSquidText");
		if (hudSquidText != null)
		{
			hudSquidText.guiText.text = string.Format("{0:D3}", GameController.PlayerPoints);
		}
		
		GameObject hudLevelText = GameObject.Find("GameHudLevelText");
		if (hudLevelText != null)
		{
			hudLevelText.guiText.text = string.Format("{0:D2}", GameController.GetGameLevel);
		}
	}
	
	private void DoGameObjects()
	{
		int start = 2;
		int extend = 3;
		
		// Each level up to the current one adds another full set of repeating invokes with a
		// longer period. Level 1 uses 5 seconds, level 2 adds a set at 7 and level 3 adds one at
		// 9, so higher levels spawn more in total.
		for(int x = 1; x <= GameController.GetGameLevel; x++)
		{
			// Seconds
			int seconds = start + extend;
			
			InvokeRepeating("DoSquid", seconds, seconds);
			InvokeRepeating("DoSquidSuper", seconds + seconds + 1, seconds + seconds);
			InvokeRepeating("DoSquidBad", seconds + seconds/2 + 2, seconds + seconds/2);
			InvokeRepeating("DoEnemy", seconds, seconds);
			if (GameController.GetGameLevel > 2)
			{
				// Bosses appear only from level 3 on, with a period of seconds times start, which
				// is 10 seconds in the first pass.
				InvokeRepeating("DoEnemyBoss", seconds*start, seconds*start);
			}
			
			start++;
			extend++;
		}
	}
	
	private void DoBubbles()
	{
		if (bubbles != null && !GameController.IsLevelChanging)
		{
			Instantiate(bubbles);
		}
	}
	
	private void DoSquid()
	{
		if (squid != null && !GameController.IsLevelChanging && GameController.IsPlayerAlive)
		{
			squid.renderer.GetComponent<SpriteRenderer>().color = Color.white;
			
			squid.tag = "Squid";
			Instantiate(squid);
		}
	}
	
	private void DoSquidSuper()
	{
		if (squid != null && !GameController.IsLevelChanging && GameController.IsPlayerAlive)
		{   
			squid.tag = "SquidSuper";
			Instantiate(squid);
		}
	}
	
	private void DoSquidBad()
	{
		if (squid != null && !GameController.IsLevelChanging && GameController.IsPlayerAlive)
		{
			squid.tag = "SquidBad";
			Instantiate(squid);
		}
	}
	
	private void DoEnemy()
	{
		if (enemy != null && !GameController.IsLevelChanging && GameController.IsPlayerAlive)
		{   
			Instantiate(enemy);
		}
	}
	
	private void DoEnemyBoss()
	{
		if (enemyBoss != null && !GameController.IsLevelChanging && GameController.IsPlayerAlive)
		{   
			Instantiate(enemyBoss);
		}
	}
}
