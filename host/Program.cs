// The host: does the game engine's part, and no more, so the game's scripts run here. It builds
// each scene in code when the game asks for it, runs the frames and turns typed commands into
// touches: `tap NAME`, `wait SECONDS`, `show`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	private static HashSet<Behaviour> started = new HashSet<Behaviour>();
	private static string scene;

	public static void Main() {
		Boot("PlayerPrefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	// Starts the game afresh at its first scene, with the settings saved in that file, and runs it
	// into the title.
	public static void Boot(string prefsPath) {
		foreach (GameObject g in GameObject.all.ToArray()) {
			Object.Destroy(g);
		}
		started.Clear();
		Input.touches = new Touch[0];
		PlayerPrefs.path = prefsPath;
		com.beltelio.nakamap.sdk.unity.NakamapBridge.signedUp = false;
		Load("Init");
		Frame();
	}

	public static void Command(string line) {
		string[] words = line.Trim().Split(' ', 2);
		switch (words[0]) {
		case "tap":
			Vector2? spot = Touch(words[1], TouchPhase.Began);
			if (spot != null) {
				Touch(spot.Value, TouchPhase.Ended);
			}
			break;
		case "wait":
			for (int n = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * Application.targetFrameRate); n > 0; n--) {
				Frame();
			}
			break;
		case "show":
			Show();
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	// One frame with a touch in that phase on the active button of that name, then none; gives the
	// touch's screen spot.
	public static Vector2? Touch(string name, TouchPhase phase) {
		GameObject button = GameObject.Find(name);
		if (button == null || button.GetComponent<Collider2D>() == null) {
			Console.WriteLine("no active button " + name);
			return null;
		}
		Vector2 spot = Camera.main.WorldToScreenPoint(button.transform.position);
		Touch(spot, phase);
		return spot;
	}

	// One frame with a touch in that phase at that screen spot, then none.
	private static void Touch(Vector2 spot, TouchPhase phase) {
		Touch touch = new Touch();
		touch.phase = phase;
		touch.position = spot;
		Input.touches = new Touch[] { touch };
		Frame();
		Input.touches = new Touch[0];
	}

	// A frame; a scene it loads gets its Start before the next frame, as the engine starts a scene
	// before it first draws it.
	public static void Frame() {
		Time.deltaTime = 1f / Application.targetFrameRate;
		Behaviours(true);
		if (Application.levelToLoad != null) {
			foreach (GameObject g in GameObject.all.ToArray()) {
				if (g.transform.parent == null && !g.keep) {
					Object.Destroy(g);
				}
			}
			Load(Application.levelToLoad);
			Behaviours(false);
		}
	}

	// Start for each active behaviour that has not had it yet, then Update if update is set.
	private static void Behaviours(bool update) {
		foreach (GameObject g in GameObject.all.ToArray()) {
			foreach (Behaviour b in g.GetComponents<Behaviour>()) {
				if (b && b.enabled && g.activeInHierarchy) {
					if (started.Add(b)) {
						MonoBehaviour.Call(b, "Start", null);
					}
					if (update) {
						MonoBehaviour.Call(b, "Update", null);
					}
				}
			}
		}
	}

	private static void Load(string name) {
		Application.levelToLoad = null;
		scene = name;
		Console.WriteLine("scene: " + name);
		new GameObject("Main Camera").AddComponent<Camera>();
		switch (name) {
		case "Init":
			Add<InitController>();
			Add<MainManager>();
			Add<SoundManager>();
			Add<SpriteManager>();
			Add<TouchManager>();
			Add<IMobileInterstitialAdController>();
			break;
		case "Title":
			TitleController title = Add<TitleController>("StartButton VolumeButton Lobi Twitter Line Ranking TutorialWindow EASYButton NORMALButton HARDButton BackButton",
			                                             "tutorialWindow levelSelectWindow easyAnimeButton normalAnimeButton hardAnimeButton");
			foreach (GameObject part in new GameObject[] { title.easyButton, title.normalButton, title.hardButton, title.backButton, title.easyAnimeButton, title.normalAnimeButton, title.hardAnimeButton }) {
				part.transform.parent = title.levelSelectWindow.transform;
			}
			break;
		case "Room":
			RoomController room = Add<RoomController>("SelectButtonL SelectButtonR VolumeButton",
			                                          "animationExit linework countDown3 countDown2 countDown1 timeUPSprite speedUPSprite batsuL batsuR");
			foreach (GameObject angelExit in new GameObject[] { room.angelExitL, room.angelExitR }) {
				angelExit.AddComponent<AngelController>();
				foreach (string child in new string[] { "AngelL", "AngelR", "AngelLightL", "AngelLightR" }) {
					Blank(child, angelExit);
				}
			}
			foreach (GameObject part in new GameObject[] { room.animationExitL, room.animationExitR, room.animationObjectL, room.animationObjectR, room.animationExitBG }) {
				part.transform.parent = room.animationExit.transform;
			}
			break;
		case "GameOver":
			Add<GameOverController>("ReplayButton TitleButton Ranking Lobi Twitter Line", "");
			break;
		}
	}

	// The script on an object named after its class, its public fields filled with blank objects,
	// sprites and texts named after them. A field named as a button is, case aside, is that button;
	// buttons get a 2D collider on their layer, each at its own spot.
	private static T Add<T>(string buttons = "", string inactive = "") where T : MonoBehaviour, new() {
		GameObject owner = new GameObject(typeof(T).Name);
		T script = owner.AddComponent<T>();
		List<string> buttonNames = new List<string>(buttons.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		List<string> unfilled = new List<string>(buttonNames);
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof(GameObject)) {
				string name = buttonNames.Find(b => string.Equals(b, field.Name, StringComparison.OrdinalIgnoreCase)) ?? field.Name;
				unfilled.Remove(name);
				field.SetValue(script, Blank(name, owner));
			} else if (field.FieldType == typeof(Sprite)) {
				Sprite sprite = new Sprite();
				sprite.name = field.Name;
				field.SetValue(script, sprite);
			} else if (field.FieldType == typeof(GUIText)) {
				field.SetValue(script, Blank(field.Name, owner).AddComponent<GUIText>());
			}
		}
		foreach (string name in unfilled) {
			Blank(name, owner);
		}
		for (int i = 0; i < buttonNames.Count; i++) {
			GameObject button = owner.transform.FindChild(buttonNames[i]).gameObject;
			button.layer = LayerMask.NameToLayer(buttonNames[i].StartsWith("SelectButton") ? "Exit" : "Menu");
			button.AddComponent<Collider2D>();
			button.transform.position = new Vector3(-240 + 120 * (i % 5), -480 + 120 * (i / 5), 0);
		}
		foreach (string name in inactive.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			((GameObject)typeof(T).GetField(name).GetValue(script)).SetActive(false);
		}
		return script;
	}

	private static GameObject Blank(string name, GameObject parent) {
		GameObject g = new GameObject(name);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Animator>();
		g.transform.parent = parent.transform;
		return g;
	}

	// The scene's name, then each active object with what it shows.
	public static void Show() {
		Console.WriteLine(scene);
		foreach (GameObject g in GameObject.all) {
			if (!g.activeInHierarchy) {
				continue;
			}
			string line = "  " + g.name;
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null) {
				line += " sprite=" + sprite.sprite.name;
			}
			Animator animator = g.GetComponent<Animator>();
			if (animator != null && animator.state != null) {
				line += " state=" + animator.state;
			}
			GUIText text = g.GetComponent<GUIText>();
			if (text != null) {
				line += " text=\"" + text.text + "\"";
			}
			if (g.GetComponent<Collider2D>() != null) {
				line += " [button]";
			}
			Console.WriteLine(line);
		}
	}
}
