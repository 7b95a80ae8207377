/*
 * Boots the app once. Awake keeps this object alive across scene loads, fixes portrait orientation
 * and 60 fps, seeds default save values on the first launch and counts launches. Start sets mode
 * 0, registers the shared sound effects under their keys, applies the saved mute setting and then
 * loads the Title scene.
 */
using UnityEngine;

public class InitController : MonoBehaviour {

	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad(this);
		Screen.orientation = ScreenOrientation.Portrait;
		Application.targetFrameRate = 60;

		// GetInt returns 0 for a missing key, so a zero counter marks the first launch. The
		// counter then goes from 0 to 1 and is saved.
		int gameCounter = PlayerPrefs.GetInt("GameCounter");
		if(gameCounter == 0) {
			PlayerPrefs.SetInt("Version", 1);
			PlayerPrefs.SetInt ("StageEasyMaxNo", 0);
			PlayerPrefs.SetInt ("StageNormalMaxNo", 0);
			PlayerPrefs.SetInt ("StageHardMaxNo", 0);
			PlayerPrefs.SetInt ("WatchTutorial", 0);
			PlayerPrefs.SetInt ("SoundMute", 0);
		}
		gameCounter ++;
		PlayerPrefs.SetInt("GameCounter", gameCounter);
		PlayerPrefs.Save();
	}
	
	// Use this for initialization
	void Start () {
		SingletonMonoBehaviour<MainManager>.Instance.mode = 0;
		// ===========================
		// SE用意
		SingletonMonoBehaviour<SoundManager>.Instance.addSE("SE/enter6", "ExitSE");		
		SingletonMonoBehaviour<SoundManager>.Instance.addSE("SE/one15", "StartButtonSE");
		SingletonMonoBehaviour<SoundManager>.Instance.addSE("SE/button23", "ButtonClickSE");
		SingletonMonoBehaviour<SoundManager>.Instance.addSE("SE/a3-073_paw_01", "GameOverSE");
		SingletonMonoBehaviour<SoundManager>.Instance.addSE("SE/syutudai", "SpeedUpSE");

		int soundMute = PlayerPrefs.GetInt("SoundMute");
		if(soundMute == 0) {
			SingletonMonoBehaviour<SoundManager>.Instance.setMuteVolume(false);
		} else {
			SingletonMonoBehaviour<SoundManager>.Instance.setMuteVolume(true);
		}

		
		Application.LoadLevel("Title");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
