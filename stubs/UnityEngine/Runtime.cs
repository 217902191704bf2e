// Stand-in for the Unity engine's runtime services (UnityEngine.dll), written for this project:
// only the members its scripts call. Not Unity's code. Host.cs sets what the player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	// Kept in memory for the run; a missing key, or one of another type, reads as 0.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) ? v is float f ? f : v is int i ? i : 0 : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }
	}

	public enum TouchPhase { Began, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseUp;

		public static int touchCount { get { return touches.Count; } }
		public static Vector3 mousePosition { get; internal set; }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum ScreenOrientation { Landscape = 3 }

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static ScreenOrientation orientation = ScreenOrientation.Landscape;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	// Orthographic, looking along its own forward, five world units from the centre to the top edge.
	public class Camera : Behaviour
	{
		const float halfHeight = 5;

		static float unit { get { return 2 * halfHeight / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 offset = new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = transform.rotation.inverse * (p - transform.position);
			return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		// The nearest active collider the ray enters within maxDistance; one it starts inside is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Component c in Host.components)
			{
				Collider box = c as Collider;
				if (box == null || !box.gameObject.activeInHierarchy || box.Overlaps(origin, default(Vector3))) continue;
				float near = Entry(origin.x, d.x, box.transform.position.x, box.size.x, Entry(origin.y, d.y, box.transform.position.y, box.size.y,
					Entry(origin.z, d.z, box.transform.position.z, box.size.z, 0)));
				Vector3 at = origin + d * near;
				if (near <= best && box.Overlaps(at, new Vector3(1e-3f, 1e-3f, 1e-3f)))
				{
					best = near;
					hit = new RaycastHit { collider = box, point = at };
				}
			}
			return hit.collider != null;
		}

		// The latest distance at which the ray has entered the box's slab on one axis.
		static float Entry(float o, float d, float centre, float size, float soFar)
		{
			if (Math.Abs(d) < 1e-6f) return soFar;
			float t1 = (centre - size / 2 - o) / d, t2 = (centre + size / 2 - o) / d;
			return Math.Max(soFar, Math.Min(t1, t2));
		}
	}

	// Scenes are not written: a load only records the level asked for, for the host to report.
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Host.levelAsked = name; }
		public static void LoadLevel(int index) { Host.levelAsked = index == loadedLevel ? loadedLevelName : index.ToString(); }
	}

	// The player's log is not kept here.
	public static class Debug
	{
		public static void Log(object message) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
