// Stand-in for the parts of the Unity engine that the game's scripts and the host call; Unity itself does not run here.
// Placeholder art (materials, textures, skins) is a name only; nothing moves bodies but the host's move command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
	}

	public class GameObject : Object
	{
		// The current scene's objects.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";
		public Transform transform = new Transform();
		public Renderer renderer;
		public Rigidbody rigidbody;
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method of that name on each behaviour of this object, as Unity's messages do.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName);
				method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public Renderer renderer => gameObject.renderer;

		public Rigidbody rigidbody => gameObject.rigidbody;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		class Repeat
		{
			public string method;
			public float next, rate;
		}

		readonly List<Repeat> repeats = new List<Repeat>();

		public void InvokeRepeating(string methodName, float time, float repeatRate) => repeats.Add(new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });

		// Sent by the host at the start of each frame: makes the InvokeRepeating calls due by then (to the nearest frame).
		public void RunDueInvokes()
		{
			foreach (Repeat repeat in repeats.Where(r => r.next <= Time.time + Time.deltaTime / 2f).ToList())
			{
				repeat.next += repeat.rate;
				GetType().GetMethod(repeat.method).Invoke(this, null);
			}
		}
	}

	public class Transform
	{
		public Vector3 position, eulerAngles;

		public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
	}

	public class Renderer
	{
		public Material material;
	}

	public class Rigidbody
	{
		public Vector3 velocity;
		public float mass = 1f;

		public void AddForce(Vector3 force) => velocity = velocity + force * (Time.deltaTime / mass);

		// Nothing here turns a body, so its own axes are the world's.
		public void AddRelativeForce(Vector3 force) => AddForce(force);
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material : Object
	{
		public Material(string name) => this.name = name;
	}

	public class Texture : Object
	{
		public Texture(string name) => this.name = name;
	}

	public class GUISkin : Object
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 back => new Vector3(0f, 0f, -1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// An 800 x 600 screen, its bottom left corner at (0, 0), the world origin at its centre, 50 pixels a unit.
	public class Camera : Component
	{
		public static Camera main;

		public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3(400f + position.x * 50f, 300f + position.y * 50f, position.z);

		public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3((position.x - 400f) / 50f, (position.y - 300f) / 50f, position.z);
	}

	public static class GUI
	{
		public static GUISkin skin;

		// What OnGUI drew in this pass, and the player's input in this frame, both kept by the host.
		public static readonly List<string> screen = new List<string>();
		public static string clicked, typed;

		public static void Label(Rect position, string text) => screen.Add(text);

		public static bool Button(Rect position, Texture image)
		{
			screen.Add("[" + image.name + "]");
			return image.name == clicked;
		}

		public static string TextField(Rect position, string text)
		{
			text = typed ?? text;
			screen.Add("<" + text + ">");
			return text;
		}
	}

	public static class Application
	{
		// The scene to build before the next frame (-1: none), and whether Quit was called.
		public static int levelToLoad = -1;
		public static bool quitting;

		public static void LoadLevel(int index) => levelToLoad = index;

		public static void Quit() => quitting = true;
	}

	public static class Input
	{
		// Held by the host's axis command.
		public static float horizontal;

		public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0f;
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		public static int frameCount;

		public static float time => frameCount * deltaTime;
	}

	// Kept in a JSON file, read and written on each call, so that what is kept outlives the program.
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.json";

		static Dictionary<string, string> Read() => File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();

		public static bool HasKey(string key) => Read().ContainsKey(key);

		public static string GetString(string key) => Read().GetValueOrDefault(key, "");

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> all = Read();
			all[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(all));
		}
	}
}
