/*
 * Runs the game's scenes end to end under xUnit, driving Engine frames directly as the console
 * host does. Play resets the static game state, the ads and the output log, then starts a scene.
 * Helpers then click, press, touch, spawn or move objects into contact, each followed by frames,
 * and the asserts read object state, the Scenes.Screen string and the captured console output.
 * Every test shares the engine's and GameController's static state, so parallel runs are turned
 * off and each test begins with Play.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's scenes as the start builds them, on the engine stand-in, one frame of 0.02 s at a time.
public class GameTests
{
	/// <summary>
	/// Captures console output, because the ads, analytics and Play Games stubs print their events
	/// and the tests search this text.
	/// </summary>
	private readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Engine.Start resets time, input, random and sign-in, but not these: score and level, sound
	/// settings, the static ad objects and the network flag.
	/// </summary>
	private void Play(string scene)
	{
		Console.SetOut(log);
		GameController.NewGame();
		GameController.IsFxEnabled = GameController.IsMusicEnabled = true;
		GoogleAdsController.BannerView = null;
		GoogleAdsController.AdRequestInterstitial = null;
		AdNetworkClient.NetworkDown = false;
		Engine.SceneBuilder = Scenes.Build;
		Engine.Start(scene);
	}

	private static void Frame() => Engine.Frame(Scenes.FrameSeconds);

	/// <summary>
	/// Run(0.1f) is about 5 frames, and float steps of 0.02 can add one more.
	/// </summary>
	private static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Scenes.FrameSeconds)
			Frame();
	}

	/// <summary>
	/// Input lasts this one frame, and y counts up from the bottom of the 800x480 screen.
	/// </summary>
	private static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.pressed.Add("Mouse0");
		Frame();
	}

	private static void Press(string name)
	{
		Input.pressed.Add(name);
		Frame();
	}

	private static void Touch(TouchPhase phase, float x = 100, float y = 100)
	{
		Input.touches.Add(new UnityEngine.Touch { position = new Vector2(x, y), phase = phase });
		Frame();
	}

	/// <summary>
	/// LoadLevel takes effect at the end of the next frame, and the later frames run the new
	/// scene's Start and the plugins' answers.
	/// </summary>
	private static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Run(0.1f);
	}

	// The scene stays open for the given seconds, and the next one is open a little after.
	private static void Opens(string scene, float stillOpenAfter)
	{
		// After Splash, Opens("Start", 1.9f) checks that Splash still shows at 1.9 s and that
		// Start shows by about 2.1 s.
		string current = Application.loadedLevelName;
		Run(stillOpenAfter);
		Assert.Equal(current, Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	private static GameObject Find(string name) => GameObject.Find(name);

	// Has the level's spawner make one object, and runs its Start.
	private static GameObject Spawn(string method)
	{
		// A 0 s Invoke fires in the first frame's invoke pass, and the second frame runs the
		// copy's Start. Instantiate appends the copy, so it is the last object.
		Find("CreateGameObjects").GetComponent<CreateGameObjects>().Invoke(method, 0);
		Frame();
		Frame();
		return Engine.Objects.Last();
	}

	private static void Meet(GameObject thing, GameObject other)
	{
		// Equal positions overlap, so the next frame's move step sends OnTriggerEnter2D to both
		// objects.
		thing.transform.position = other.transform.position;
		Frame();
	}

	private static void Eat(GameObject thing) => Meet(thing, Find("Dolphy"));

	private static bool Alive(GameObject thing) => Engine.Objects.Contains(thing);

	[Fact]
	public void Splash_opens_Start_after_two_seconds()
	{
		Play("Splash");
		Opens("Start", 1.9f);
	}

	[Fact]
	public void Start_shows_the_squids_and_tap_to_play_starts_a_new_game_in_Level01()
	{
		Play("Start");
		// Play's NewGame has zeroed the score, so it is set afterwards, and the screen pads it to
		// three digits.
		GameController.PlayerPoints = 7;
		Frame();
		Assert.Equal("Start: Squids 007 | tap-to-play", Scenes.Screen());
		// This point is inside the tap-to-play inset, which spans x 300 to 500 and y 200 to 280.
		Click(400, 240);
		Assert.Equal(0, GameController.PlayerPoints);
		Opens("Level01", 0.9f);
	}

	[Fact]
	public void Start_mutes_with_the_effects_and_back_quits()
	{
		Play("GameOver");
		GameController.IsFxEnabled = false;
		Frame();
		Assert.True(Find("StartDolphy").audio.mute);
		Press("Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void Level_camera_starts_the_level_follows_the_player_and_goes_back_to_Start()
	{
		Play("Level01");
		GameController.IsMusicEnabled = false;
		Run(0.5f);
		GameObject camera = Find("GameMainCamera");
		Assert.True(GameController.IsPlayerAlive);
		// At 4 units a second the player has moved about 2 units after 0.5 s.
		Assert.True(camera.transform.position.x > 1);
		Assert.Equal(Find("Dolphy").transform.position.x, camera.transform.position.x);
		Assert.True(camera.audio.mute);
		Press("Escape");
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void Player_swims_at_game_speed_jumps_and_tilts()
	{
		Play("Level01");
		Run(0.2f);
		Rigidbody2D body = Find("Dolphy").rigidbody2D;
		Assert.Equal(GameController.GetGameVelocity, body.velocity.x);
		Assert.Equal(-20, body.rotation);
		Press("Jump");
		Assert.Equal(3f, body.velocity.y);
		Assert.Equal(-15, body.rotation);
		// The engine applies no gravity, so the vertical speed from one input carries into the
		// next.
		Touch(TouchPhase.Began);
		Assert.Equal(3.5f, body.velocity.y);
		Touch(TouchPhase.Stationary);
		Assert.Equal(6.5f, body.velocity.y);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(3, true)]
	public void Level_spawns_bubbles_squids_enemies_and_from_level_3_bosses(int level, bool boss)
	{
		Play("Level0" + level);
		// Set after Play, because NewGame puts it back to 1.
		GameController.GetGameLevel = level;
		Frame();
		// Moved far off to y 100, clear of both caverns.
		Find("Dolphy").transform.position = new Vector3(0, 100, 0);
		Run(10.1f);
		string[] names = Engine.Objects.Select(o => o.name).ToArray();
		Assert.StartsWith("Level0" + level + ": 000 | 0" + level + " |", Scenes.Screen());
		Assert.Contains("Bubbles(Clone)", names);
		Assert.Contains("Squid(Clone)", names);
		Assert.Contains("Enemy(Clone)", names);
		Assert.Equal(boss, names.Contains("EnemyBoss(Clone)"));
	}

	[Fact]
	public void Bubbles_rise_and_go_off_the_top()
	{
		Play("Level01");
		Run(2.1f);
		GameObject bubbles = Engine.Objects.Single(o => o.name == "Bubbles(Clone)");
		Assert.Equal(-0.2f, bubbles.rigidbody2D.velocity.x);
		Assert.True(bubbles.rigidbody2D.velocity.y > 0);
		// The camera shows 5 units above and below its centre, so y 9.5 is off the top.
		bubbles.transform.position = new Vector3(0, 9.5f, 0);
		Frame();
		Assert.False(Alive(bubbles));
	}

	[Fact]
	public void Squids_swim_at_half_speed_at_random_heights_with_their_kind()
	{
		Play("Level01");
		Frame();
		GameObject squid = Spawn("DoSquid"), super = Spawn("DoSquidSuper"), bad = Spawn("DoSquidBad");
		Assert.Equal(-2f, squid.rigidbody2D.velocity.x);
		Assert.NotEqual(squid.transform.position.y, super.transform.position.y);
		Assert.Equal(Color.white, squid.GetComponent<SpriteRenderer>().color);
		Assert.Null(squid.GetComponent<Animator>().stateName);
		Assert.Equal("SquidSuper", super.GetComponent<Animator>().stateName);
		Assert.Equal("SquidBad", bad.GetComponent<Animator>().stateName);
	}

	[Fact]
	public void Enemies_come_at_game_speed_bosses_twice_as_fast_each_at_a_new_height()
	{
		Play("Level01");
		Frame();
		GameObject enemy = Spawn("DoEnemy"), boss = Spawn("DoEnemyBoss");
		// An enemy moves left at game speed 4, and a boss at twice that.
		Assert.Equal(-4f, enemy.rigidbody2D.velocity.x);
		Assert.Equal(-8f, boss.rigidbody2D.velocity.x);
		// Compared in whole units, so the two heights must differ after rounding.
		Assert.NotEqual(Convert.ToInt32(enemy.transform.position.y), Convert.ToInt32(boss.transform.position.y));
		Assert.InRange(boss.transform.position.y, -3, 3);
		Assert.Equal(boss.transform.position.y, GameController.LastEnemyYPosition);
	}

	[Fact]
	public void Squids_and_enemies_stop_when_the_player_dies_and_leave_past_the_left_edge()
	{
		Play("Level01");
		Frame();
		GameObject squid = Spawn("DoSquid"), enemy = Spawn("DoEnemy");
		GameController.IsPlayerAlive = false;
		Frame();
		Assert.Equal(Vector2.zero, squid.rigidbody2D.velocity);
		Assert.Equal(Vector2.zero, enemy.rigidbody2D.velocity);
		float x = Camera.main.transform.position.x;
		// At 48 pixels a unit, the left edge is 400 / 48, about 8.3 units left of the camera. The
		// squid at 10 goes, while the enemy stays at 12 and goes at 12.5.
		squid.transform.position = new Vector3(x - 10, 0, 0);
		enemy.transform.position = new Vector3(x - 12, 0, 0);
		Frame();
		Assert.False(Alive(squid));
		Assert.True(Alive(enemy));
		enemy.transform.position = new Vector3(x - 12.5f, 0, 0);
		Frame();
		Assert.False(Alive(enemy));
	}

	[Fact]
	public void Cavern_kills_the_player()
	{
		Play("Level01");
		Frame();
		// The cavern centre at 4.6 less 3.9 is 0.7, which is under the 0.8 the box test allows.
		Find("Dolphy").transform.position = new Vector3(0, 3.9f, 0);
		Frame();
		Assert.False(GameController.IsPlayerAlive);
	}

	[Fact]
	public void Squids_score_never_below_zero_and_super_mode_beats_enemies_for_ten_seconds()
	{
		Play("Level01");
		Frame();
		GameObject squid = Spawn("DoSquid");
		Eat(squid);
		Assert.Equal(1, GameController.PlayerPoints);
		Assert.False(Alive(squid));
		Eat(Spawn("DoSquidBad"));
		// 1 - 1 = 0, and the next bad squid cannot take it lower.
		Eat(Spawn("DoSquidBad"));
		Assert.Equal(0, GameController.PlayerPoints);
		Eat(Spawn("DoSquidSuper"));
		Assert.Equal(1, GameController.PlayerPoints);
		GameObject enemy = Spawn("DoEnemy");
		Eat(enemy);
		// The box counts whole super seconds left: 0.06 s after the super squid, the ceiling of
		// 9.94 is 10.
		Assert.Equal(new[] { "10" }, Engine.Boxes);
		Assert.False(Alive(enemy));
		Assert.True(GameController.IsPlayerAlive);
		// After 10 s the remaining time is at most 0, so super mode is over.
		Run(10);
		Assert.False(GameController.IsPlayerSuper);
		Eat(Spawn("DoEnemy"));
		Assert.False(GameController.IsPlayerAlive);
	}

	[Fact]
	public void Ten_points_a_level_change_it_and_only_the_players_touch_counts()
	{
		Play("Level01");
		Frame();
		GameObject squid = Spawn("DoSquid"), enemy = Spawn("DoEnemy");
		Meet(squid, enemy);
		Assert.True(Alive(squid));
		// 9 + 1 reaches 1 * 10, so the level becomes 2 and the speed 3 + 2 = 5.
		GameController.PlayerPoints = 9;
		Eat(squid);
		Assert.True(GameController.IsLevelChanging);
		Assert.Equal(2, GameController.GetGameLevel);
		Assert.Equal(5f, GameController.GetGameVelocity);
		// While the level is changing, an enemy touch is ignored.
		Eat(enemy);
		Assert.True(GameController.IsPlayerAlive);
	}

	[Fact]
	public void Game_over_stops_the_music_and_opens_GameOver_after_4_2_seconds()
	{
		Play("Level01");
		Frame();
		GameObject squid = Spawn("DoSquid");
		Eat(Spawn("DoEnemy"));
		Eat(squid);
		Assert.Equal(0, GameController.PlayerPoints);
		Assert.False(Find("GameMainCamera").audio.isPlaying);
		Opens("GameOver", 4.1f);
	}

	[Fact]
	public void Level_won_opens_LevelTransition_which_opens_the_next_level()
	{
		Play("Level01");
		Frame();
		GameController.PlayerPoints = 9;
		// The 10th point wins the level. The super mode it starts would still have several seconds
		// left when Level02 opens, yet IsPlayerSuper is false there.
		Eat(Spawn("DoSquidSuper"));
		Opens("LevelTransition", 1.9f);
		Frame();
		Assert.Equal("LevelTransition: Level 02 | tap-to-play", Scenes.Screen());
		Click(400, 240);
		Run(1.1f);
		Assert.Equal("Level02", Application.loadedLevelName);
		Assert.True(GameController.IsPlayerAlive);
		Assert.False(GameController.IsPlayerSuper);
	}

	[Theory]
	[InlineData(9, "Level06")]
	[InlineData(0, "Level01")]
	public void LevelTransition_keeps_to_levels_1_to_6(int level, string scene)
	{
		Play("LevelTransition");
		GameController.GetGameLevel = level;
		Click(400, 240);
		Run(1.1f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(40, "music", "GameMainCamera")]
	[InlineData(110, "sound", "Dolphy")]
	public void Hud_buttons_turn_the_music_and_the_effects_off_and_on(float x, string button, string muted)
	{
		Play("Level01");
		// The music inset spans x 10 to 70 and the sound inset 80 to 140, both over y 410 to 470,
		// which contains 440.
		Click(x, 440);
		Frame();
		Assert.Contains(button + "-off", Scenes.Screen());
		Assert.True(Find(muted).audio.mute);
		Click(x, 440);
		Assert.Contains(button + "-on", Scenes.Screen());
		// A touch on a button toggles it and does not make the player jump.
		Touch(TouchPhase.Began, x, 440);
		Assert.Contains(button + "-off", Scenes.Screen());
		Assert.Equal(0, Find("Dolphy").rigidbody2D.velocity.y);
	}

	[Fact]
	public void Pause_stops_the_game_clock_until_pressed_again()
	{
		Play("Level01");
		Click(760, 440);
		float time = Time.time;
		// Pause leaves the time scale at 0, so each frame adds 0 s.
		Run(1);
		Assert.Equal(time, Time.time);
		Assert.EndsWith("play | Paused", Scenes.Screen());
		Click(760, 440);
		Frame();
		Assert.True(Time.time > time);
		Assert.EndsWith("pause", Scenes.Screen());
		Touch(TouchPhase.Began, 760, 440);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Analytics_logs_each_screen_and_an_unnamed_one_as_Indefinido()
	{
		Play("Splash");
		new GameObject("Unnamed").AddComponent<SceneBase>();
		Frame();
		Assert.Contains("Analytics: screen Splash", log.ToString());
		Assert.Contains("Analytics: screen Indefinido", log.ToString());
	}

	[Fact]
	public void Ads_show_the_interstitial_where_AdId_names_it_and_request_it_again()
	{
		Play("GameOver");
		// The banner and the interstitial load a frame after the scene starts, and the shown
		// interstitial closes at once.
		Run(0.1f);
		Assert.Contains("Ads: YOUR_BANNER_AD_UNIT_ID loaded", log.ToString());
		Assert.Contains("Ads: YOUR_INTERSTITIAL_AD_UNIT_ID shown and closed", log.ToString());
		Load("Start");
		Assert.True(GoogleAdsController.InterstitialAd.IsLoaded());
	}

	[Fact]
	public void Banner_is_built_again_after_a_failed_load_only()
	{
		Play("Start");
		// The first load fails, so Load("Start") builds a new banner, and a further load keeps the
		// loaded one.
		AdNetworkClient.NetworkDown = true;
		Run(0.1f);
		BannerView failed = GoogleAdsController.BannerView;
		AdNetworkClient.NetworkDown = false;
		Load("Start");
		BannerView loaded = GoogleAdsController.BannerView;
		Assert.NotSame(failed, loaded);
		Load("Start");
		Assert.Same(loaded, GoogleAdsController.BannerView);
	}

	[Fact]
	public void Play_Games_signs_in_and_opens_the_leaderboard_and_achievements()
	{
		Play("Start");
		Run(0.1f);
		Assert.True(Social.localUser.authenticated);
		// GUI rectangles count y down, so mouse y 140 is GUI y 340.
		Click(80, 140);
		Click(217, 140);
		Assert.Contains("Play Games: leaderboard", log.ToString());
		Assert.Contains("Play Games: achievements", log.ToString());
	}

	[Fact]
	public void Play_Games_buttons_sign_in_first_when_signed_out()
	{
		Play("Start");
		// While signed out, the click starts sign-in, which answers in the next frame; only then
		// do the achievements show.
		Click(217, 140);
		Assert.DoesNotContain("achievements", log.ToString());
		Frame();
		Assert.Contains("Play Games: achievements", log.ToString());
	}
}
