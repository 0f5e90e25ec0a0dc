// Stand-in for the Unity engine's object model: game objects, components, the transform hierarchy,
// behaviours and coroutines. Only the members the game's scripts and the stand-in use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// "if (target)" in the scripts: true while the reference is set
		public static implicit operator bool (Object o)
		{
			// True for any set reference, unlike Unity, where a destroyed object also tests false.
			return !ReferenceEquals (o, null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// No OnEnable or OnDisable is sent, unlike Unity, which calls them on the behaviours
			// this activates or deactivates.
			active = value;
			if (!value) {
				StopCoroutines (transform);
			}
		}

		static void StopCoroutines (Transform t)
		{
			foreach (Component c in t.gameObject.components) {
				if (c is MonoBehaviour) {
					((MonoBehaviour)c).StopAllCoroutines ();
				}
			}
			for (int i = 0; i < t.childCount; i++) {
				StopCoroutines (t.GetChild (i));
			}
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components) {
				if (c is T) {
					return c as T;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public bool CompareTag (string value)
		{
			// A tag no scene defines just gives false here, and the Find...WithTag methods give
			// null or an empty array, unlike Unity, which throws for an undefined tag.
			return tag == value;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// Parent scale is left out, unlike Unity, where a scaled parent also scales its
			// children's offsets.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.gameObject.name == name);
		}

		public void Rotate (Vector3 eulers)
		{
			Rotate (eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 point)
		{
			Vector3 d = point - position;
			if (d.magnitude > 0) {
				rotation = Quaternion.Euler ((float)(System.Math.Asin (-d.y / d.magnitude) * 180 / System.Math.PI), (float)(System.Math.Atan2 (d.x, d.z) * 180 / System.Math.PI), 0);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();

		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine (routine);
			coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in coroutines) {
				c.done = true;
			}
			coroutines.Clear ();
		}

		// As in the engine, this stops only coroutines started by name, and none are here.
		public void StopCoroutine (string methodName)
		{
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.now + time });
		}
	}

	public class Coroutine
	{
		readonly IEnumerator routine;
		internal bool done;
		double resumeAt;
		int resumeFrame;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
		}

		internal bool due { get { return !done && Time.frameCount >= resumeFrame && Time.now >= resumeAt - 1e-6; } }

		internal void Step ()
		{
			if (!routine.MoveNext ()) {
				done = true;
				return;
			}
			// Any other yielded value, a nested coroutine included, waits one frame, unlike Unity,
			// which waits for a yielded coroutine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeFrame = Time.frameCount + 1;
			resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
