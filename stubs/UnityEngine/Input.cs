// Stand-in for the Unity engine's input, immediate-mode GUI and social API (UnityEngine.dll). The host
// sets this frame's input; it is cleared after the frame. GUI boxes are kept as the screen's text.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<string> pressed = new HashSet<string>();

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetButton(string buttonName) => pressed.Contains(buttonName);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
		public static bool GetMouseButtonDown(int button) => pressed.Contains("Mouse" + button);

		internal static void Clear()
		{
			mousePosition = new Vector3(-1, -1, 0);
			touches.Clear();
			pressed.Clear();
		}
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle GetStyle(string styleName) => new GUIStyle();
	}

	public static class GUI
	{
		public static readonly GUISkin skin = new GUISkin();

		public static void Box(Rect position, string text, GUIStyle style) => Engine.Boxes.Add(text);

		// GUI rectangles count y down from the top of the screen, the mouse counts it up from the bottom.
		public static bool Button(Rect position, Texture image, GUIStyle style) =>
			Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active.localUser;
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}
