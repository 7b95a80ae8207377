using UnityEngine;

/// <summary>
/// Base of the managers that live on across scenes; Instance finds the one live T.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					Debug.LogError(typeof(T) + " is nothing");
				}
			}
			return instance;
		}
	}

	// Called from Awake: a second copy destroys itself.
	protected bool CheckInstance() {
		if (this == Instance) {
			return true;
		}
		Destroy(this);
		return false;
	}
}
