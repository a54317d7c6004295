// Stand-in for Unity's engine services (UnityEngine.Time, Screen, Input, GUI, PlayerPrefs, Physics,
// Application, Handheld, Cursor, Debug): only the members the game's scripts call. A draw, a sound, a level
// load, a screenshot or the activity indicator is one line in Engine's log; nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Set by the host before the scripts are created: some read the size at construction.
	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, Z }
	public enum TouchPhase { Began, Moved }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets keys, mouseButton, mousePosition and touches; a key or button is "down" in the frame it
	// is first held.
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseButton;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		internal static bool mouseButtonBefore;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && mouseButton && !mouseButtonBefore; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && !mouseButton && mouseButtonBefore; }
	}

	public static class GUI {
		public static GUISkin skin;
		public static int depth;
		internal static bool inOnGUI;

		// As in the engine, a GUI call from anywhere but OnGUI throws.
		static void CheckOnGUI() {
			if (!inOnGUI)
				throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
		}

		// Pressed when the mouse button goes down this frame inside position (y down from the top of the screen).
		public static bool Button(Rect position, Texture image, GUIStyle style) {
			CheckOnGUI();
			return Input.GetButtonDown("Fire1") && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, (Texture)null, style); }
		public static bool Button(Rect position, string text) { return Button(position, (Texture)null, null); }
		public static void DrawTexture(Rect position, Texture image) { CheckOnGUI(); Engine.Log("DrawTexture " + image?.name + " " + position); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		// The nearest collider sphere the ray enters within maxDistance; a sphere holding the origin is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in Engine.Colliders()) {
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction);
				float inside = c.radius * c.radius - (toCentre.sqrMagnitude - along * along);
				if (toCentre.sqrMagnitude <= c.radius * c.radius || inside < 0)
					continue;
				float distance = along - (float)Math.Sqrt(inside);
				if (distance < 0 || distance > nearest)
					continue;
				nearest = distance;
				hitInfo.transform = c.transform;
				hitInfo.point = origin + direction * distance;
				hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
			}
			return hitInfo.transform != null;
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel(int index) {
			Engine.Log("LoadLevel " + index);
			loadedLevel = index;
		}
		public static void CaptureScreenshot(string filename, int superSize) { Engine.Log("CaptureScreenshot " + filename + " x" + superSize); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Engine.Log("ActivityIndicatorStyle " + style); }
		public static void StartActivityIndicator() { Engine.Log("StartActivityIndicator"); }
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Debug {
		public static void Log(object message) { Engine.Log(message?.ToString()); }
		// A line drawn in the editor's scene view only; a player build shows nothing.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
