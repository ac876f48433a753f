// Stand-in for the Unity engine's player loop, scene loading and clock (4.x API); not Unity itself.
// The host builds the scenes that Application.LoadLevel names and calls Engine.Frame once a frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public const float step = 1 / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static bool inFrame;

		// Live: in the loaded scene or cloned, active with its parents, not a prefab, not destroyed.
		internal static bool IsLive(GameObject o) {
			for (Transform t = o.transform; t != null; t = t.parent)
				if (!t.gameObject.active || t.gameObject.prefab) return false;
			return !o.destroyed;
		}
		internal static List<GameObject> Live() { return objects.Where(IsLive).ToList(); }
		internal static List<T> Live<T>() { return Live().SelectMany(o => o.components.OfType<T>()).ToList(); }

		// One frame at the fixed step: Start, physics, Update, coroutines, animation events, OnGUI,
		// then the destroys and a level load that the frame asked for.
		public static void Frame() {
			inFrame = true;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Live<MonoBehaviour>())
				if (!script.started) { script.started = true; script.Send("Start", null); }
			Physics2D.Step();
			foreach (MonoBehaviour script in Live<MonoBehaviour>()) script.Send("Update", null);
			foreach (MonoBehaviour script in Live<MonoBehaviour>()) script.Resume();
			foreach (Animator animator in Live<Animator>()) animator.Tick();
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Live<MonoBehaviour>()) script.Send("OnGUI", null);
			foreach (Object o in doomed) Remove(o);
			doomed.Clear();
			Input.EndFrame();
			inFrame = false;
			if (Application.pending != null) Load();
		}

		static void Remove(Object o) {
			o.destroyed = true;
			var component = o as Component;
			if (component != null) {
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (Transform child in ((GameObject)o).transform.children) Remove(child.gameObject);
			objects.Remove((GameObject)o);
		}

		internal static void Awaken(IEnumerable<GameObject> created) {
			foreach (GameObject o in created.Where(IsLive).ToList())
				foreach (Component component in o.components.ToArray()) component.Awaken();
		}

		internal static void Load() {
			string name = Application.pending;
			Application.pending = null;
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			Physics2D.touching.Clear();
			Application.scenes[name]();
			Awaken(objects);
		}
	}

	public static class Application {
		// Stand-in only: the host's builders of the scenes that LoadLevel names.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pending;

		// Replaces the live objects with the named scene at the end of the frame, or at once between
		// frames; statics stay.
		public static void LoadLevel(string name) {
			pending = name;
			if (!Engine.inFrame) Engine.Load();
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}
}
