// Stand-in for the Unity engine's objects and components (UnityEngine.dll), written for this
// project: only the members its scripts call. Not Unity's code; nothing is drawn or simulated
// beyond what the scripts read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Unity lets a script test an object as a bool: false when it is missing.
		public static implicit operator bool(Object o) { return o is not null; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		internal GameObject(string name) { this.name = name; }

		public Transform transform { get; internal set; }

		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		// The first active object with that tag, or null.
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		// This object's and every descendant's components of that type.
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>(gameObject.components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children)
				found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}
	}

	// Scale is kept but does not pass to children: a child follows its parent's position and turn.
	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		internal void Attach(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			get { return parent == null ? local : parent.position + parent.rotation * local; }
			set { local = parent == null ? value : parent.rotation.inverse * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value.normalized : parent.rotation.inverse * value.normalized; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the named method's IEnumerator at once up to its first yield; the host resumes it.
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = Host.Find(GetType(), methodName);
			Host.Resume(new Coroutine(this, methodName, (IEnumerator)method.Invoke(this, null)));
		}

		// Stops every coroutine of this behaviour started under that name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine routine in Host.routines)
				if (routine.owner == this && routine.name == methodName) routine.stopped = true;
		}
	}

	internal sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly string name;
		internal readonly IEnumerator body;
		internal bool stopped;
		internal float resumeAt;

		internal Coroutine(MonoBehaviour owner, string name, IEnumerator body) { this.owner = owner; this.name = name; this.body = body; }
	}

	// Scaled game time: it does not pass while Time.timeScale is 0.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip) { }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public float mass = 1, drag;
	}

	// Box-shaped, axis-aligned, centred on the object; rotation and scale leave it as it is.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		// Whether a box of otherSize centred on point overlaps this one (a point: otherSize zero).
		internal bool Overlaps(Vector3 point, Vector3 otherSize)
		{
			Vector3 d = point - transform.position;
			return Math.Abs(d.x) * 2 < size.x + otherSize.x && Math.Abs(d.y) * 2 < size.y + otherSize.y && Math.Abs(d.z) * 2 < size.z + otherSize.z;
		}
	}
}
