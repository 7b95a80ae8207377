// Stand-in for the game engine (UnityEngine): input, screen, time, scene loading, logging and saved
// settings. The host sets this frame's touches and deltaTime and loads the level asked for.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		// This frame's touches, set by the host.
		public static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public enum ScreenOrientation {
		Portrait
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 1136;
		public static ScreenOrientation orientation;
	}

	public static class Application {
		public static int targetFrameRate = -1;
		// The level asked for in this frame, loaded by the host when the frame ends.
		public static string levelToLoad;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}

		public static void LogError(object message) {
			System.Console.WriteLine("Error: " + message);
		}
	}

	// Kept in a small file of key=value lines: Save writes it, and it is read again when first used
	// after the host sets its path.
	public static class PlayerPrefs {
		private static string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		public static string path {
			get { return file; }
			set {
				file = value;
				values = null;
			}
		}

		private static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							string[] pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) {
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}
}
