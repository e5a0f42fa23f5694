// Plays the engine's part for src/: builds each scene's objects, plays frames, and turns typed lines
// into clicks, keys and driving.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Splash sits at index 0 and Level1 to Level20 at 1 to 20, so a level's number is its scene
	/// index; MainMenu, CarSelection and LevelsScene follow at 21, 22 and 23.
	/// </summary>
	static readonly string[] Levels = Enumerable.Range(1, 20).Select(i => "Level" + i)
		.Prepend("Splash").Concat(new[] { "MainMenu", "CarSelection", "LevelsScene" }).ToArray();

	public static void Main() {
		Start();
		for (string line; !Engine.Ended && (line = Console.ReadLine()) != null;) Step(line);
	}

	public static void Start() => Engine.Start(Levels, Build);

	public static void Step(string line) {
		// A blank line leaves no first word, so it falls to the default case and is reported as an
		// unknown command.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault()) {
			case "send":
				// Words after the method name are parsed as ints, so "send CarSelection SelectCar
				// 3" calls SelectCar(3); a missing word throws here and is reported like any other
				// error.
				if (!Engine.Send(Find(w[1]), w[2], w.Skip(3).Select(n => (object)int.Parse(n)).ToArray()))
					throw new Exception($"{w[1]} has no method {w[2]}");
				break;
			case "key": Engine.Key = Enum.Parse<KeyCode>(w[1]); break;
			case "wait":
				// Seconds become 0.02 s frames, rounded: "wait 3" plays 150 frames and "wait 0.38"
				// plays 19; the return skips the extra frame below.
				for (int i = (int)Math.Round(float.Parse(w[1]) / 0.02); i > 0; i--) Engine.Frame();
				return;
			case "move":
				var t = Find(w[1]).transform;
				t.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
				if (w.Length > 5) t.rotation = Quaternion.Euler(float.Parse(w[5]), float.Parse(w[6]), float.Parse(w[7]));
				break;
			case "ad": Advertisement.Ready = true; break;
			// With a name this prints that object's tree; it must come before the bare show case,
			// which would match too.
			case "show" when w.Length > 1: Show(Find(w[1]), ""); break;
			case "show":
				Console.WriteLine($"scene {Application.loadedLevelName}, time scale {Time.timeScale}, volume {AudioListener.volume}, Cash {PlayerPrefs.GetInt("Cash")}, opl {PlayerPrefs.GetInt("opl")}");
				break;
			default: throw new Exception("unknown command: " + line);
			}
			// One frame after every other command lets queued scene loads, new collisions and
			// Update reactions take effect.
			Engine.Frame();
		} catch (Exception e) {
			Console.WriteLine("error: " + e.Message);
		}
	}

	static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name) ?? throw new Exception("no object " + name);

	/// <summary>
	/// Prints the object, then every component's public fields with arrays joined by commas, then
	/// each child two spaces deeper.
	/// </summary>
	static void Show(GameObject o, string indent) {
		Console.WriteLine($"{indent}{o.name} {(o.activeSelf ? "active" : "inactive")} {o.transform.position}");
		foreach (var c in o.components)
			Console.WriteLine($"{indent}  {c.GetType().Name}" + string.Concat(c.GetType().GetFields()
				.Select(f => $" {f.Name}={(f.GetValue(c) is Array a ? string.Join(",", a.Cast<object>()) : f.GetValue(c))}")));
		foreach (var child in o.transform.children) Show(child.gameObject, indent + "  ");
	}

	static void Build(string scene) {
		// Load clears all objects before building, so the sound and ad objects are made again in
		// every scene.
		new GameObject("ButtonSound").AddComponent<AudioSource>();
		new GameObject("Admob") { tag = "Admob" }.AddComponent<AdmobAds>();
		switch (scene) {
		case "Splash": new GameObject(scene).AddComponent<Splash>(); break;
		case "MainMenu": new GameObject(scene).AddComponent<MainMenu>(); break;
		case "CarSelection": new GameObject(scene).AddComponent<CarSelection>(); break;
		case "LevelsScene": LevelsScene(); break;
		default: Level(); break;
		}
	}

	static void LevelsScene() {
		var script = new GameObject("LevelsSceneScript").AddComponent<LevelsSceneScript>();
		script.levels = Enumerable.Range(1, 20).Select(i => {
			var button = new GameObject("Level" + i);
			button.AddComponent<Button>();
			Child(button, "Text").AddComponent<Text>().enabled = false;
			Child(button, "Lock").AddComponent<Image>();
			return button;
		}).ToArray();
		script.Loading = new GameObject("Loading");
		script.Loading.SetActive(false);
	}

	static void Level() {
		var environment = new GameObject("Environment") { tag = "Terrain" };
		environment.AddComponent<Collider>().size = new Vector3(1000, 2, 1000);
		// Out of the object list, the environment is never found, never collides and never wakes;
		// it only serves as the template that EnvironmentInstantiate copies.
		Engine.Objects.Remove(environment);
		var spawner = new GameObject("EnvironmentInstantiate");
		spawner.transform.position = new Vector3(0, -1, 0);
		spawner.AddComponent<EnvironmentInstantiate>().Environment = environment;
		new GameObject("RCCMainCamera").AddComponent<RCCCarCamera>();
		for (int i = 1; i <= 6; i++) {
			var car = new GameObject("Car" + i);
			// Cars stand 5 apart on x; at height 1 a car only touches the spawned terrain's top at
			// 0, since the centre gap of 2 equals (2 + 2) / 2, which is not an overlap.
			car.transform.position = new Vector3(5 * i, 1, 0);
			car.AddComponent<Collider>().size = new Vector3(2, 2, 4);
			car.AddComponent<DamageScript>();
			car.AddComponent<RayCastForward>();
			car.SetActive(false);
		}
		var canvas = new GameObject("RCCCanvas");
		// Each public GameObject field of both scripts is filled before the scene wakes, with the
		// existing object of that name, such as Car3, or else a new canvas child named after the
		// field; all start inactive.
		foreach (var script in new Component[] { canvas.AddComponent<GameStates>(), canvas.AddComponent<GamePlayButtons>() })
			foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject))) {
				var o = Engine.Objects.Find(o => o.name == field.Name) ?? Child(canvas, field.Name);
				o.SetActive(false);
				field.SetValue(script, o);
			}
	}

	static GameObject Child(GameObject parent, string name) {
		var o = new GameObject(name);
		o.transform.SetParent(parent.transform);
		return o;
	}
}
