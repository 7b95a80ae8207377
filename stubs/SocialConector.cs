// Stand-in for the share plug-in: writes the service and the message instead of posting them.
using UnityEngine;

public class SocialConector {
	public enum ServiceType {
		Twitter,
		Line
	}

	public static void PostMessage(ServiceType type, string message) {
		Debug.Log("share to " + type + ": " + message);
	}
}
