// Stand-in for the Java side of the community SDK, which NakamapUnity reaches through
// AndroidJavaClass. Only the calls the game makes do anything; no server is reached.
using System.Collections.Generic;
using UnityEngine;

namespace com.beltelio.nakamap.sdk.unity {

	public static class NakamapBridge {
		// Signed up in this run of the game; the host's start clears it.
		public static bool signedUp;
		private static Dictionary<string, long> scores = new Dictionary<string, long>();

		public static int NakamapIsReady() {
			return signedUp ? 1 : 0;
		}

		// The community app isn't on this machine.
		public static int NakamapIsInstalled() {
			return 0;
		}

		public static void NakamapSignupWithBaseName(string gameObjectName, string callbackMethodName, string id, string userName) {
			signedUp = true;
			Debug.Log("community: signed up as " + userName);
			callBack(gameObjectName, callbackMethodName, id);
		}

		public static void NakamapSendRanking(string gameObjectName, string callbackMethodName, string id, string rankingId, long score, bool save) {
			scores[rankingId] = score;
			Debug.Log("community: ranking " + rankingId + " sent " + score);
			callBack(gameObjectName, callbackMethodName, id);
		}

		public static void NakamapOpenRanking() {
			List<string> kept = new List<string>();
			foreach (KeyValuePair<string, long> score in scores) {
				kept.Add(score.Key + " " + score.Value);
			}
			Debug.Log("community: ranking opened [" + string.Join(", ", kept) + "]");
		}

		public static void NakamapChatView(bool isPrivateGroupList) {
			Debug.Log("community: chat view opened");
		}

		// The result goes to the named object's method, with the call's id and the success code.
		private static void callBack(string gameObjectName, string callbackMethodName, string id) {
			GameObject.Find(gameObjectName).SendMessage(callbackMethodName, "{\"id\":\"" + id + "\",\"status\":\"" + NakamapUnity.NKAPIStatusCode.Success + "\"}");
		}
	}
}
