// Stand-in for the interstitial ad service's controller: showing an ad writes a line; no ad is
// fetched. It lives on across scenes.
using UnityEngine;

public class IMobileInterstitialAdController : SingletonMonoBehaviour<IMobileInterstitialAdController> {

	void Awake () {
		this.CheckInstance();
		DontDestroyOnLoad(this.gameObject);
	}

	public void show () {
		Debug.Log("ad: interstitial shown");
	}
}
