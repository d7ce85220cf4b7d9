// The Unity engine's part: builds each scene, runs frames and turns the commands typed on standard input into the player's input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static readonly Type[] screens = { typeof(MainMenuController), null, null, null, typeof(EndGameController), typeof(EndGameController), typeof(EnterUsernameController), typeof(HighScoresController) };
	static readonly string[] screenNames = { "menu", null, null, null, "end", "end", "username", "highscores" };

	public static void Main()
	{
		Application.quitting = false;
		Input.horizontal = 0f;
		Application.LoadLevel(0);
		Show();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			int frames = 1;
			try
			{
				switch (words[0])
				{
					case "click": GUI.clicked = words[1]; break;
					case "type": GUI.typed = line.Length > 5 ? line.Substring(5) : ""; break;
					case "axis": Input.horizontal = Number(words[1]); break;
					case "wait": frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); break;
					case "move": Find(words[1]).transform.position.y = Number(words[2]); break;
					case "hit": Touch(words, "OnCollisionEnter"); break;
					case "leave": Touch(words, "OnCollisionExit"); break;
					case "enter": Touch(words, "OnTriggerEnter"); break;
					default: throw new FormatException();
				}
			}
			catch (Exception)
			{
				Console.WriteLine("cannot do: " + line);
				continue;
			}
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
			GUI.clicked = GUI.typed = null;
			if (!Application.quitting)
			{
				Show();
			}
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static GameObject Find(string name) => GameObject.scene.First(o => o.name == name);

	// A and B collide, part or meet in a trigger: each is told of the other.
	static void Touch(string[] words, string message)
	{
		GameObject a = Find(words[1]), b = Find(words[2]);
		a.SendMessage(message, Contact(message, b));
		b.SendMessage(message, Contact(message, a));
	}

	static object Contact(string message, GameObject other) => message == "OnTriggerEnter" ? new Collider { gameObject = other } : new Collision { gameObject = other };

	static void SendToAll(string message)
	{
		foreach (GameObject o in GameObject.scene.ToList())
		{
			o.SendMessage(message);
		}
	}

	static void Frame()
	{
		Build();
		Time.frameCount++;
		foreach (MonoBehaviour behaviour in GameObject.scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
		{
			behaviour.RunDueInvokes();
		}
		SendToAll("FixedUpdate");
		SendToAll("Update");
		Draw();
	}

	static void Draw()
	{
		GUI.screen.Clear();
		SendToAll("OnGUI");
	}

	// The scene as it is now: each object that has a renderer, then what OnGUI draws.
	static void Show()
	{
		Build();
		Draw();
		foreach (GameObject o in GameObject.scene.Where(o => o.renderer != null))
		{
			Console.WriteLine(FormattableString.Invariant($"{o.name} at {o.transform.position} angle {o.transform.eulerAngles.z:0.##} material {o.renderer.material.name}") + (o.rigidbody == null ? "" : " velocity " + o.rigidbody.velocity));
		}
		Console.WriteLine(string.Join(" | ", GUI.screen));
	}

	// Builds the scene that Application.LoadLevel asked for, if any, and sends Start.
	static void Build()
	{
		int index = Application.levelToLoad;
		if (index < 0)
		{
			return;
		}
		Application.levelToLoad = -1;
		GameObject.scene.Clear();
		Console.WriteLine("scene " + index);
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		if (screens[index] != null)
		{
			GameObject screen = new GameObject(screenNames[index]);
			if (index > 0)
			{
				screen.AddComponent<PlayerPrefsX>();
			}
			Component controller = screen.AddComponent(screens[index]);
			foreach (FieldInfo field in screens[index].GetFields().Where(f => f.FieldType == typeof(Texture)))
			{
				field.SetValue(controller, new Texture(field.Name));
			}
		}
		else
		{
			GameObject ball = Thing("ball", 4f, true);
			ball.tag = "Player";
			ball.AddComponent<BallController>().materials = Materials("ball", 3);
			Thing("platform", 0f, false).AddComponent<PlatformController>().rotationSpeed = 90;
			Thing("platform2", -3f, false).AddComponent<Platform2Controller>().rotationSpeed = 90;
			Thing("gem", 1f, false);
			Thing("gem", 2f, false);
			Thing("boost", -2f, false).AddComponent<BoostController>().materials = Materials("boost", 2);
			Thing("ball2", 3f, true).AddComponent<Ball2Controller>();
			Thing("specialgem", 3f, false);
		}
		SendToAll("Start");
	}

	static GameObject Thing(string name, float y, bool body)
	{
		GameObject thing = new GameObject(name) { tag = name, renderer = new Renderer { material = new Material(name) }, rigidbody = body ? new Rigidbody() : null };
		thing.transform.position.y = y;
		return thing;
	}

	static Material[] Materials(string owner, int count) => Enumerable.Range(0, count).Select(i => new Material(owner + "Material" + i)).ToArray();
}
