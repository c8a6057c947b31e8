// Stand-in for the Unity engine (UnityEngine.dll), which cannot be had here: the scene, its objects
// and the frame loop, with only what the game's scripts call. Engine is the host's part: it runs the
// frames and hands each loaded level's name to the host's scene builder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied, because the cast throws otherwise; Unity also
			// clones a lone component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = source.transform.position;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Component clone in copy.components.ToList())
			{
				Engine.Send(clone, "Awake");
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Acts at once and only on a GameObject, whereas Unity destroys at the end of the
			// frame and can remove a single component.
			GameObject gameObject = (GameObject)obj;
			gameObject.destroyed = true;
			Engine.Objects.Remove(gameObject);
			Engine.invokes.RemoveAll(i => i.target.gameObject == gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public AudioSource audio => gameObject.audio;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Collider2D collider2D => gameObject.collider2D;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Renderer renderer => gameObject.renderer;
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, time = Time.time + time, repeat = repeatRate });
		}
	}

	public static class Application
	{
		internal static string levelToLoad;
		public static string loadedLevelName { get; internal set; }
		public static bool quit { get; internal set; }

		public static void LoadLevel(string name) => levelToLoad = name;
		public static void Quit() => quit = true;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
	}

	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float time, repeat;
		}

		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		private static readonly List<Action> answers = new List<Action>();
		public static readonly List<string> Boxes = new List<string>();
		public static Action<string> SceneBuilder;

		// A fresh engine, as when the player starts, with the first level loaded.
		public static void Start(string level)
		{
			Random.generator = new System.Random(1);
			Time.time = 0;
			Time.timeScale = 1;
			Application.quit = false;
			Social.Active = null;
			answers.Clear();
			Input.Clear();
			Application.LoadLevel(level);
			Load();
		}

		// What a plugin's service answers: it runs at the start of the next frame.
		public static void Answer(Action answer) => answers.Add(answer);

		public static void Frame(float seconds)
		{
			List<Action> due = answers.ToList();
			answers.Clear();
			due.ForEach(a => a());
			float deltaTime = seconds * Time.timeScale;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(started.Add))
			{
				Send(behaviour, "Start");
			}
			Move(deltaTime);
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Send(behaviour, "Update");
			}
			foreach (Pending invoke in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invoke.time += invoke.repeat;
				if (invoke.repeat <= 0)
				{
					invokes.Remove(invoke);
				}
				Send(invoke.target, invoke.method);
			}
			Boxes.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Send(behaviour, "OnGUI");
			}
			Input.Clear();
			if (Application.levelToLoad != null)
			{
				Load();
			}
		}

		private static void Load()
		{
			Objects.ForEach(o => o.destroyed = true);
			Objects.Clear();
			invokes.Clear();
			started.Clear();
			touching.Clear();
			Application.loadedLevelName = Application.levelToLoad;
			Application.levelToLoad = null;
			SceneBuilder?.Invoke(Application.loadedLevelName);
		}

		private static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		private static void Move(float deltaTime)
		{
			foreach (Rigidbody2D body in Objects.Select(o => o.rigidbody2D).Where(b => b != null))
			{
				// There is no gravity or drag, so a body keeps its velocity; a Unity Rigidbody2D
				// falls with gravity scale 1 by default.
				body.transform.position += (Vector3)(body.velocity * deltaTime);
			}
			List<Collider2D> colliders = Objects.Select(o => o.collider2D).Where(c => c != null).ToList();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Any two overlapping colliders fire OnTriggerEnter2D here, whereas Unity
					// needs one of them to be a trigger and a Rigidbody2D on at least one.
					if (!a.Overlaps(b))
					{
						touching.Remove((a, b));
					}
					else if (touching.Add((a, b)))
					{
						a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter2D", b));
						b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter2D", a));
					}
				}
			}
		}

		internal static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!target.gameObject.destroyed && method != null)
			{
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
