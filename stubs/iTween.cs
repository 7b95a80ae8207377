// Stand-in for the iTween tween library, written from the game's calls: each tween is a component
// on its object, run on by the frames; at its end it sets the final value, sends oncomplete and
// removes itself. Tweens on one object run side by side.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		easeInSine,
		easeOutSine
	}

	private string kind;
	private Hashtable args;
	private float elapsed;
	private bool begun;
	private Vector3 fromVector;
	private Color fromColor;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// With no x or y it only waits, for its oncomplete.
	public static void MoveTo(GameObject target, Hashtable args) {
		launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		launch(target, "scale", args);
	}

	// Reaches the object's children too.
	public static void ColorTo(GameObject target, Hashtable args) {
		launch(target, "color", args);
		foreach (Transform child in target.transform) {
			ColorTo(child.gameObject, args);
		}
	}

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			Destroy(tween);
		}
	}

	public static void Stop(GameObject target, bool includechildren) {
		Stop(target);
		if (includechildren) {
			foreach (Transform child in target.transform) {
				Stop(child.gameObject, true);
			}
		}
	}

	private static void launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	private float number(string key, float otherwise) {
		return this.args.ContainsKey(key) ? Convert.ToSingle(this.args[key]) : otherwise;
	}

	private void Update() {
		this.elapsed += Time.deltaTime;
		float delay = this.number("delay", 0);
		if (this.elapsed < delay) {
			return;
		}
		// The start values are taken when the delay is over.
		if (!this.begun) {
			this.begun = true;
			this.fromVector = this.kind == "scale" ? this.transform.localScale : this.transform.position;
			if (this.gameObject.renderer != null) {
				this.fromColor = this.gameObject.renderer.material.color;
			}
		}
		float time = this.number("time", 0);
		float t = time > 0 ? Math.Min((this.elapsed - delay) / time, 1) : 1;
		float e = t;
		if (this.args.ContainsKey("easetype")) {
			e = (EaseType)this.args["easetype"] == EaseType.easeInSine ? 1 - (float)Math.Cos(t * Math.PI / 2) : (float)Math.Sin(t * Math.PI / 2);
		}
		// Only the values named in the hash change.
		if (this.kind == "color") {
			if (this.gameObject.renderer != null) {
				Color c = this.gameObject.renderer.material.color;
				this.gameObject.renderer.material.color = new Color(this.step("r", this.fromColor.r, c.r, e), this.step("g", this.fromColor.g, c.g, e), this.step("b", this.fromColor.b, c.b, e), this.step("a", this.fromColor.a, c.a, e));
			}
		} else if (this.kind == "scale") {
			Vector3 v = this.transform.localScale;
			this.transform.localScale = new Vector3(this.step("x", this.fromVector.x, v.x, e), this.step("y", this.fromVector.y, v.y, e), v.z);
		} else {
			Vector3 v = this.transform.position;
			this.transform.position = new Vector3(this.step("x", this.fromVector.x, v.x, e), this.step("y", this.fromVector.y, v.y, e), v.z);
		}
		if (t >= 1) {
			Destroy(this);
			if (this.args.ContainsKey("oncomplete")) {
				GameObject receiver = this.args.ContainsKey("oncompletetarget") ? (GameObject)this.args["oncompletetarget"] : this.gameObject;
				receiver.SendMessage((string)this.args["oncomplete"]);
			}
		}
	}

	private float step(string key, float from, float now, float e) {
		return this.args.ContainsKey(key) ? from + (this.number(key, 0) - from) * e : now;
	}
}
