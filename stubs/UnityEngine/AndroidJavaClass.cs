// Stand-in for the game engine's bridge to Java classes (UnityEngine.AndroidJavaClass). Static calls
// reach the stand-in class of the same full name (stubs/NakamapBridge.cs), matched by name and
// argument types as a Java method is.
using System;
using System.Reflection;

namespace UnityEngine {

	public class AndroidJavaClass {
		private string className;

		public AndroidJavaClass(string className) {
			this.className = className;
		}

		private MethodInfo find(string methodName, object[] args) {
			Type type = Type.GetType(this.className);
			return type == null ? null : type.GetMethod(methodName, Array.ConvertAll(args, a => a.GetType()));
		}

		// A method the stand-in lacks writes the call instead.
		public void CallStatic(string methodName, params object[] args) {
			MethodInfo m = this.find(methodName, args);
			if (m == null) {
				Debug.Log(this.className + "." + methodName + "(" + string.Join(", ", args) + ")");
				return;
			}
			m.Invoke(null, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			MethodInfo m = this.find(methodName, args);
			if (m == null || m.ReturnType != typeof(T)) {
				throw new MissingMethodException("java.lang.NoSuchMethodError: " + this.className + "." + methodName);
			}
			return (T)m.Invoke(null, args);
		}
	}
}
