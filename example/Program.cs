// The start: does the Unity player's part on the engine stand-in. It builds each scene the scripts
// expect, reads the player's input from standard input, a command a line, runs frames of 0.02 s and
// prints the scene's name and what is on its screen after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Engine.SceneBuilder calls Build with each loaded level's name. The object names given here are
/// the ones GameObject.Find and the tests look up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// wait SECONDS runs round(SECONDS / 0.02) frames, so wait 0.5 is 25 frames; every other
	/// command runs one frame.
	/// </summary>
	public const float FrameSeconds = 0.02f;

	public static void Build(string name)
	{
		// Any name starting with Level0 counts as a level, and only a level's camera is named
		// GameMainCamera.
		bool level = name.StartsWith("Level0");
		GameObject camera = new GameObject(level ? "GameMainCamera" : "MainCamera");
		camera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		// Every scene, whatever branch follows, gets the analytics object and a SceneBase holding
		// its name.
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		new GameObject(name).AddComponent<SceneBase>().sceneName = name;
		if (name == "Splash")
		{
			new GameObject("Splash").AddComponent<Splash>();
		}
		else if (name == "Start" || name == "GameOver")
		{
			GameObject placar = new GameObject("PlayerPlacar");
			placar.AddComponent<GUIText>();
			Body("StartDolphy").AddComponent<StartScene>().playerPlacar = placar;
			Button("GameTapToPlay", 300, 200, 200, 80, "tap-to-play");
			GooglePlayGamesController games = new GameObject("GooglePlayGames").AddComponent<GooglePlayGamesController>();
			games.podium = new Texture("podium");
			games.trophy = new Texture("trophy");
			new GameObject("GoogleAds").AddComponent<GoogleAdsController>().AdId = name == "GameOver" ? "YOUR_INTERSTITIAL_AD_UNIT_ID" : "";
		}
		else if (name == "LevelTransition")
		{
			new GameObject("GameNextLevel").AddComponent<GUIText>();
			Button("GameTapToPlay", 300, 200, 200, 80, "tap-to-play");
			Body("TransitionDolphy").AddComponent<LevelTransition>();
		}
		else if (level)
		{
			// Level music starts as the scene is built, and the tests check that the music button
			// mutes this source.
			camera.AddComponent<AudioSource>().Play();
			GameObject player = Body("Dolphy");
			player.AddComponent<Collider2D>().size = new Vector2(1.5f, 0.8f);
			player.AddComponent<DolphyPlayer>();
			camera.AddComponent<GameCamera>().player = player;
			// The caverns are 0.8 high and 1e6 wide. With the player 0.8 high, the box test trips
			// once its centre is within 0.8 of a cavern's, so above y 3.8 or below -3.8.
			foreach (float y in new[] { 4.6f, -4.6f })
			{
				GameObject cavern = new GameObject("Cavern");
				cavern.transform.position = new Vector3(0, y, 0);
				cavern.AddComponent<Collider2D>().size = new Vector2(1e6f, 0.8f);
				cavern.AddComponent<Cavern>();
			}
			new GameObject("GameHudSquidText").AddComponent<GUIText>();
			new GameObject("GameHudLevelText").AddComponent<GUIText>();
			// Insets are in screen pixels with y counted up from the bottom, as the mouse is. A
			// click at 40 440 lands on music, 110 440 on sound and 760 440 on pause.
			GameHudMusic music = Button("GameHudMusic", 10, 410, 60, 60, null).gameObject.AddComponent<GameHudMusic>();
			music.musicEnabled = new Texture("music-on");
			music.musicDisabled = new Texture("music-off");
			GameHudSound sound = Button("GameHudSound", 80, 410, 60, 60, null).gameObject.AddComponent<GameHudSound>();
			sound.fxEnabled = new Texture("sound-on");
			sound.fxDisabled = new Texture("sound-off");
			GamePlayPause pause = Button("GamePlayPause", 730, 410, 60, 60, null).gameObject.AddComponent<GamePlayPause>();
			pause.pauseButton = new Texture("pause");
			pause.playButton = new Texture("play");
			CreateGameObjects spawner = new GameObject("CreateGameObjects").AddComponent<CreateGameObjects>();
			spawner.bubbles = Prefab<Bubbles>("Bubbles", -4);
			spawner.squid = Prefab<Squid>("Squid", 0);
			// Only the squid prefab gets an Animator and a SpriteRenderer, and the tests read both
			// on its copies.
			spawner.squid.AddComponent<Animator>();
			spawner.squid.AddComponent<SpriteRenderer>();
			spawner.enemy = Prefab<Enemy>("Enemy", 0);
			spawner.enemyBoss = Prefab<Enemy>("EnemyBoss", 0);
		}
	}

	// What the screen shows: GUIText texts, GUITexture texture names and GUI boxes.
	public static string Screen()
	{
		// Texts come in object order, followed by the boxes drawn in the last frame's OnGUI, and
		// null or empty entries drop out. For example, the Start scene with 7 points reads Start:
		// Squids 007 | tap-to-play.
		var shown = Engine.Objects.SelectMany(o => new[] { o.guiText?.text, o.guiTexture?.texture?.name }).Concat(Engine.Boxes);
		return Application.loadedLevelName + ": " + string.Join(" | ", shown.Where(s => !string.IsNullOrEmpty(s)));
	}

	private static GameObject Body(string name)
	{
		GameObject body = new GameObject(name);
		body.AddComponent<AudioSource>();
		body.AddComponent<Rigidbody2D>();
		return body;
	}

	/// <summary>
	/// With a null texture name the button shows nothing on screen until a script sets its texture.
	/// </summary>
	private static GUITexture Button(string name, float x, float y, float width, float height, string texture)
	{
		GUITexture button = new GameObject(name).AddComponent<GUITexture>();
		button.pixelInset = new Rect(x, y, width, height);
		button.texture = texture == null ? null : new Texture(texture);
		return button;
	}

	// A prefab is kept out of the scene; CreateGameObjects copies it in.
	private static GameObject Prefab<T>(string name, float y) where T : MonoBehaviour, new()
	{
		GameObject prefab = Body(name);
		prefab.transform.position = new Vector3(0, y, 0);
		prefab.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
		prefab.AddComponent<T>();
		// Outside Engine.Objects it gets no Start, Update or trigger, although AddComponent has
		// already run its Awake. It is not marked destroyed, so its copies still work.
		Engine.Objects.Remove(prefab);
		return prefab;
	}
}

public static class Program
{
	public static void Main()
	{
		Engine.SceneBuilder = Scenes.Build;
		Engine.Start("Splash");
		Console.WriteLine(Scenes.Screen());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			// An empty line leaves no words, so words[0] throws IndexOutOfRangeException and the
			// usage line is printed.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// Invariant culture lets 0.5 parse with a dot whatever the machine's locale.
				float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
				switch (words[0])
				{
				case "wait":
					for (int frame = 0; frame < Math.Round(Number(1) / Scenes.FrameSeconds) && !Application.quit; frame++)
					{
						Engine.Frame(Scenes.FrameSeconds);
					}
					break;
				case "click":
					Input.mousePosition = new Vector3(Number(1), Number(2), 0);
					// Mouse0 is what GetMouseButtonDown(0) checks, and the engine clears input
					// after this one frame.
					Input.pressed.Add("Mouse0");
					Engine.Frame(Scenes.FrameSeconds);
					break;
				case "touch":
					// The phase ignores case, and an unknown phase name throws ArgumentException,
					// which prints the usage line.
					Input.touches.Add(new Touch { position = new Vector2(Number(1), Number(2)), phase = Enum.Parse<TouchPhase>(words[3], true) });
					Engine.Frame(Scenes.FrameSeconds);
					break;
				case "jump":
				case "key":
					Input.pressed.Add(words[0] == "jump" ? "Jump" : words[1]);
					Engine.Frame(Scenes.FrameSeconds);
					break;
				default:
					throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				// A bad command runs no frame and prints no screen.
				Console.WriteLine("commands: wait SECONDS | click X Y | touch X Y began|stationary | jump | key NAME");
				continue;
			}
			Console.WriteLine(Scenes.Screen());
		}
	}
}
