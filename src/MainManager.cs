using UnityEngine;

/// <summary>
/// Keeps the play state that the scenes hand on to each other; one instance across scene loads.
/// </summary>
public class MainManager : SingletonMonoBehaviour<MainManager> {
	public int mode = 0;
	public int difficult = 0;			// 0 EASY, 1 NORMAL, 2 HARD
	public int stageNo = 0;
	public float screenZoomScaleWidth = 1.0f;

	void Awake () {
		this.CheckInstance();
		DontDestroyOnLoad(this.gameObject);
		// Roomの配置は幅640の画面が基準
		this.screenZoomScaleWidth = Screen.width / 640f;
	}
}
