// Stand-in for the game engine (UnityEngine): the camera, layers and 2D hit test that the game's
// scripts use to find what a touch is on. World units are screen pixels, origin at the centre.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public static Camera main {
			get { return (Camera)Object.FindObjectOfType(typeof(Camera)); }
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
		}
	}

	public struct LayerMask {
		// The project's layer settings.
		private static readonly Dictionary<string, int> layers = new Dictionary<string, int>() {
			{ "Default", 0 }, { "Menu", 8 }, { "Exit", 9 }
		};

		public static int NameToLayer(string layerName) {
			int layer;
			return layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}

	// A box of this size round its object's position.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(100, 100);

		public bool OverlapPoint(Vector2 point) {
			Vector3 p = this.transform.position;
			return System.Math.Abs(point.x - p.x) <= this.size.x / 2 && System.Math.Abs(point.y - p.y) <= this.size.y / 2;
		}
	}

	public struct RaycastHit2D {
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint(Vector2 point, int layerMask) {
			foreach (GameObject g in GameObject.all) {
				Collider2D c = g.GetComponent<Collider2D>();
				if (c != null && c.enabled && g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0 && c.OverlapPoint(point)) {
					return c;
				}
			}
			return null;
		}
	}
}
