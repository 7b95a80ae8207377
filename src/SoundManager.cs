using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the sound effects and BGMs registered by name; one instance across scene loads.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager> {
	public bool mute = false;

	private Dictionary<string, AudioSource> seList = new Dictionary<string, AudioSource>();
	private Dictionary<string, AudioSource> bgmList = new Dictionary<string, AudioSource>();
	private Dictionary<string, float> loopTimeList = new Dictionary<string, float>();

	void Awake () {
		this.CheckInstance();
		DontDestroyOnLoad(this.gameObject);
	}

	void Update () {
		// ループ時間に達したBGMは頭から再生し直す
		foreach (KeyValuePair<string, float> loopTime in this.loopTimeList) {
			// A loop time may only be set for a name that has a BGM registered under it; the
			// lookup throws otherwise.
			AudioSource source = this.bgmList[loopTime.Key];
			// Only a playing source is restarted, so a stopped BGM stays stopped even after its
			// loop time has passed.
			if (source.isPlaying && source.time >= loopTime.Value) {
				source.Play();
			}
		}
	}

	public void addSE (string path, string name) {
		this.seList[name] = this.addSource(path);
	}

	public void addBGM (string path, string name) {
		this.bgmList[name] = this.addSource(path);
	}

	private AudioSource addSource (string path) {
		AudioSource source = this.gameObject.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>(path);
		// New sources take the current mute state, so a clip added while muted stays silent.
		source.mute = this.mute;
		return source;
	}

	public void playSE (string name) {
		// PlayOneShot lets repeated plays of the same effect overlap.
		this.seList[name].PlayOneShot(this.seList[name].clip);
	}

	public void playBGM (string name) {
		this.bgmList[name].Play();
	}

	public void stopBGM (string name) {
		this.bgmList[name].Stop();
	}

	public void removeBGM (string name) {
		Destroy(this.bgmList[name]);
		this.bgmList.Remove(name);
		this.loopTimeList.Remove(name);
	}

	public void setLoopBGM (string name, bool loop) {
		this.bgmList[name].loop = loop;
	}

	public void setLoopTimeBGM (string name, float time) {
		this.loopTimeList[name] = time;
	}

	public void setMuteVolume (bool mute) {
		this.mute = mute;
		// This goes over every AudioSource on the object, so it also covers sources no longer
		// listed under any name.
		foreach (AudioSource source in this.gameObject.GetComponents<AudioSource>()) {
			source.mute = mute;
		}
	}

	public void muteToggleVolume () {
		this.setMuteVolume(!this.mute);
	}
}
