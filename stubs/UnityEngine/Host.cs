// Stand-in for the Unity player's part around the scripts, for the example and the tests only:
// make objects and add components, set input and screen, run one frame, clear between runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

		// The last level the scripts asked to load, or null.
		public static string levelAsked;

		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		public static GameObject Create(string name, Transform parent = null, string tag = "Untagged")
		{
			GameObject go = new GameObject(name) { tag = tag };
			go.transform = Add<Transform>(go);
			if (parent != null) go.transform.Attach(parent);
			objects.Add(go);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component, new()
		{
			T component = new T { gameObject = go };
			go.components.Add(component);
			components.Add(component);
			return component;
		}

		public static IReadOnlyList<Component> Components(GameObject go) { return go.components; }

		public static GameObject Find(string name) { return objects.Find(go => go.name == name); }

		public static bool IsActive(GameObject go) { return go.activeInHierarchy; }

		public static void Level(string name, int index) { Application.loadedLevelName = name; Application.loadedLevel = index; }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void AddTouch(Vector3 position, TouchPhase phase, int finger = 0) { Input.touches.Add(new Touch { position = new Vector2(position.x, position.y), phase = phase, fingerId = finger }); }

		public static void MouseUp(Vector3 position) { Input.mousePosition = position; Input.mouseUp = true; }

		public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }

		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			routines.Clear();
			overlaps.Clear();
			PlayerPrefs.values.Clear();
			ClearInput();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			levelAsked = null;
		}

		static void ClearInput()
		{
			Input.touches.Clear();
			Input.keysDown.Clear();
			Input.mouseUp = false;
		}

		// One frame: Awake and Start where due, trigger enter/exit, Update, coroutines, LateUpdate;
		// the input set before it lasts this frame only.
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake runs here only for enabled behaviours, and not until a frame runs. Unity calls
			// Awake on a disabled script of an active object when the scene loads.
			List<MonoBehaviour> live = components.FindAll(c => Runs(c)).ConvertAll(c => (MonoBehaviour)c);
			foreach (MonoBehaviour b in live)
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in live)
				if (!b.started) { b.started = true; Send(b, "Start"); }
			Triggers();
			foreach (MonoBehaviour b in live)
				if (Runs(b)) Send(b, "Update");
			foreach (Coroutine routine in routines.ToArray())
				if (!routine.stopped && routine.resumeAt <= Time.time && routine.owner.gameObject.activeInHierarchy) Resume(routine);
			routines.RemoveAll(r => r.stopped);
			foreach (MonoBehaviour b in live)
				if (Runs(b)) Send(b, "LateUpdate");
			ClearInput();
		}

		static bool Runs(Component c) { return c is MonoBehaviour b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Resume(Coroutine routine)
		{
			if (!routines.Contains(routine)) routines.Add(routine);
			if (!routine.body.MoveNext()) routine.stopped = true;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds) + (wait == null ? 1e-6f : 0);
		}

		// A pair starts or stops overlapping when at least one of the two is a trigger.
		static void Triggers()
		{
			List<Collider> boxes = new List<Collider>();
			foreach (Component c in components)
				if (c is Collider box && box.gameObject.activeInHierarchy) boxes.Add(box);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject
						&& boxes[i].Overlaps(boxes[j].transform.position, boxes[j].size)) now.Add((boxes[i], boxes[j]));
			foreach ((Collider, Collider) pair in now)
				if (!overlaps.Contains(pair)) Tell(pair, "OnTriggerEnter");
			foreach ((Collider, Collider) pair in overlaps)
				if (!now.Contains(pair)) Tell(pair, "OnTriggerExit");
			overlaps = now;
		}

		static void Tell((Collider, Collider) pair, string message)
		{
			foreach (GameObject go in new[] { pair.Item1.gameObject, pair.Item2.gameObject })
				foreach (Component c in go.components.ToArray())
					if (Runs(c)) Send((MonoBehaviour)c, message);
		}

		internal static MethodInfo Find(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				// Only parameterless methods are found, so a script's OnTriggerEnter(Collider) is
				// never called here, whereas Unity calls it with the other collider.
				MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		static void Send(MonoBehaviour b, string message)
		{
			MethodInfo m = Find(b.GetType(), message);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
