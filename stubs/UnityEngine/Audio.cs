// Stand-in for the game engine (UnityEngine): sound. A clip is a blank placeholder named by its
// resource path; playing and stopping write a line instead of making a sound.
namespace UnityEngine {

	public class AudioClip : Object {
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() {
			T asset = new T();
			asset.name = path;
			return asset;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool isPlaying;
		// Seconds into the clip, run on by the frames while it plays.
		public float time;

		private void Update() {
			if (this.isPlaying) {
				this.time += Time.deltaTime;
			}
		}

		public void Play() {
			this.time = 0;
			this.isPlaying = true;
			this.write("play", this.clip);
		}

		public void PlayOneShot(AudioClip oneShot) {
			this.write("play once", oneShot);
		}

		public void Stop() {
			this.isPlaying = false;
			this.write("stop", this.clip);
		}

		private void write(string what, AudioClip sound) {
			Debug.Log("sound: " + what + " " + sound.name + (this.loop ? ", looping" : "") + (this.mute ? ", muted" : ""));
		}
	}
}
