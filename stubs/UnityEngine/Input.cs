// A stand-in for the Unity engine, which is not to be had here: the keyboard and the scenes asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Only four keys, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { A, D, W, Space }

	public static class Input {
		// the host's: the keys held in the next frame
		public static List<KeyCode> held = new List<KeyCode>();
		internal static List<KeyCode> now = new List<KeyCode>(), before = new List<KeyCode>();

		internal static void Next () {
			before = now;
			now = new List<KeyCode>(held);
		}

		public static bool GetKey (KeyCode key) => now.Contains(key);
		public static bool GetKeyDown (KeyCode key) => now.Contains(key) && !before.Contains(key);
		public static bool GetKeyDown (string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
	}

	public static class Application {
		public static void LoadLevel (string name) {
			PlayerLoop.sceneAsked = name;
		}

		public static void LoadLevel (int index) {
			PlayerLoop.sceneAsked = index;
		}
	}
}
