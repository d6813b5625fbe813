// A stand-in for the Unity engine: the host's side, outside the engine's names, with which the
// example and the tests load a scene built in code, run frames and work the pointer and keys.
using System;
using UnityEngine;

namespace UnityStandIn
{
	public static class Host
	{
		// Builds a scene; Awake and OnEnable follow once the builder has returned, in creation order.
		public static void LoadScene(Action build)
		{
			World.loading = true;
			try { build(); }
			finally { World.loading = false; }
			World.WakeAll();
		}

		public static void Frame() { World.Frame(); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / World.Step - 1e-3); i > 0; i--) World.Frame();
		}

		public static void Press(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.down = true; World.Frame(); }
		public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); World.Frame(); }
		public static void Release(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.up = true; World.Frame(); }
		public static void Key(KeyCode key) { Input.keys.Add(key); World.Frame(); }

		// Empties the world and sets the engine's state back to that of a fresh start.
		public static void Reset()
		{
			World.Clear();
			Time.timeScale = 1;
			AudioListener.pause = false;
			PlayerPrefs.ints.Clear();
			Input.mousePosition = Vector3.zero;
			Input.down = Input.up = false;
			Input.keys.Clear();
		}
	}
}
