// Stand-in for the Unity engine's audio, rendering, GUI, screen and input (4.x API); not Unity
// itself. Sound is only state, nothing is drawn: GUI records what a frame draws, for the host to
// print, and Input reads the keys that the host holds.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioSource : Component {
		public bool loop;
		public float volume = 1;
		// Stand-in only: the length in seconds of the clip it plays.
		public float length = 1;
		bool playing;
		float start;

		public bool isPlaying { get { return playing && Time.time >= start && (loop || Time.time < start + length); } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) {
			playing = true;
			start = Time.time + delay;
		}
		public void Stop() { playing = false; }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	public class Camera : Component {
		public float orthographicSize = 5;
		public float pixelWidth { get { return Screen.width; } }
	}

	public class GUIText : Component {
		public string text;
	}

	public class GUIStyle { }

	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object {
		public int width, height;
		public TextureWrapMode wrapMode;
	}

	public static class Screen {
		public static int width = 850, height = 600;
	}

	public static class GUI {
		// Stand-in only: what this frame drew, each a text or a Texture at its place.
		public static readonly List<KeyValuePair<Rect, object>> drawn = new List<KeyValuePair<Rect, object>>();

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(new KeyValuePair<Rect, object>(position, text)); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { drawn.Add(new KeyValuePair<Rect, object>(position, image)); }
	}

	public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow, B, C }

	public static class Input {
		// Stand-in only: the keys that the host holds this frame.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		static readonly Dictionary<string, KeyCode> arrows = new Dictionary<string, KeyCode> {
			{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow } };

		// The engine's key names: space, up, down, left, right, b, c.
		public static KeyCode Code(string name) {
			KeyCode code;
			return arrows.TryGetValue(name, out code) ? code : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Code(name)); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
		// Horizontal: right +1, left -1.
		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
		}
		internal static void EndFrame() { heldBefore = new HashSet<KeyCode>(held); }
	}
}
