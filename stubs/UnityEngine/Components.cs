// Stand-in for the Unity engine's components and screen (UnityEngine.dll): plain state, the camera's
// mapping between world and screen, and the box test behind triggers.
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public class Camera : Component
	{
		private const float orthographicSize = 5;

		/// <summary>
		/// Returns the first object with a Camera, whatever its tag, whereas Unity takes the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		private static float PixelsPerUnit => Screen.height / (2 * orthographicSize);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3((position.x - centre.x) * PixelsPerUnit + Screen.width / 2f, (position.y - centre.y) * PixelsPerUnit + Screen.height / 2f, position.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float rotation;

		/// <summary>
		/// Force goes straight into velocity here, whereas Unity scales it by mass and time step.
		/// </summary>
		public void AddForce(Vector2 force) => velocity = velocity + force;
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class AudioSource : Component
	{
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Component
	{
		public string stateName { get; private set; }

		public void Play(string stateName) => this.stateName = stateName;
	}

	public class Renderer : Component
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class Texture : Object
	{
		public Texture(string name) => this.name = name;
	}
}
