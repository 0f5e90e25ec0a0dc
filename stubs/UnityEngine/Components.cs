// Stand-in for the Unity engine's built-in components and its physics, kept plain: a collider is an
// axis-aligned box centred on its object, a non-kinematic body moves by its velocity (no gravity),
// and trigger and collision messages go by name to the behaviours of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;
	}

	public class WheelCollider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;

		/// <summary>
		/// Always the collider's own transform, unlike Unity, which gives the transform of the
		/// collider's attached Rigidbody when there is one.
		/// </summary>
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();

		static bool Moving (GameObject o)
		{
			Rigidbody body = o.GetComponent<Rigidbody> ();
			return body != null && !body.isKinematic;
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			// Boxes ignore rotation and scale here, unlike Unity's box colliders, which turn and
			// scale with their transform.
			return Math.Abs (d.x) < (a.size.x + b.size.x) / 2 && Math.Abs (d.y) < (a.size.y + b.size.y) / 2 && Math.Abs (d.z) < (a.size.z + b.size.z) / 2;
		}

		// Moves the bodies, then sends the enter, stay and exit messages of each pair of colliders.
		internal static void Step ()
		{
			foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy && Moving (o)).ToList ()) {
				o.transform.position = o.transform.position + o.GetComponent<Rigidbody> ().velocity * Time.deltaTime;
			}
			List<Collider> all = Engine.Active<Collider> ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (a.gameObject == b.gameObject || !Overlap (a, b)) {
						continue;
					}
					if (trigger ? a.GetComponent<Rigidbody> () == null && b.GetComponent<Rigidbody> () == null : !Moving (a.gameObject) && !Moving (b.gameObject)) {
						continue;
					}
					now.Add ((a, b));
					if (!contacts.Contains ((a, b))) {
						Message (a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
					}
					// No OnTriggerStay is sent, unlike Unity, which sends it each physics step
					// while a trigger pair overlaps.
					if (!trigger) {
						Message (a, b, "OnCollisionStay");
					}
				}
			}
			foreach ((Collider a, Collider b) in contacts) {
				if (!now.Contains ((a, b)) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) {
					Message (a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
				}
			}
			contacts.Clear ();
			contacts.UnionWith (now);
		}

		static void Message (Collider a, Collider b, string name)
		{
			foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) }) {
				object arg = name.StartsWith ("OnTrigger") ? other : new Collision { gameObject = other.gameObject };
				foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
					Engine.Send (m, name, arg);
				}
			}
		}

		// The nearest box the ray meets within maxDistance, triggers too; a box holding the origin is passed over.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float best = maxDistance;
			float[] o = { origin.x, origin.y, origin.z };
			float m = direction.magnitude;
			float[] d = { direction.x / m, direction.y / m, direction.z / m };
			foreach (Collider c in Engine.Active<Collider> ()) {
				Vector3 p = c.transform.position;
				float[] centre = { p.x, p.y, p.z };
				float[] half = { c.size.x / 2, c.size.y / 2, c.size.z / 2 };
				float enter = 0, exit = float.MaxValue;
				bool inside = true;
				for (int k = 0; k < 3; k++) {
					float lo = centre [k] - half [k] - o [k], hi = centre [k] + half [k] - o [k];
					inside &= lo < 0 && hi > 0;
					if (d [k] == 0) {
						exit = lo <= 0 && hi >= 0 ? exit : -1;
					} else {
						enter = Math.Max (enter, Math.Min (lo / d [k], hi / d [k]));
						exit = Math.Min (exit, Math.Max (lo / d [k], hi / d [k]));
					}
				}
				if (!inside && enter <= exit && enter <= best) {
					best = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Animation : Behaviour
	{
		public float length = 1;
		double end = -1;

		public bool isPlaying { get { return Time.now < end; } }

		public void Play ()
		{
			end = Time.now + length;
		}

		public void Play (string animation)
		{
			Play ();
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public int oneShots;

		public void Play ()
		{
			// isPlaying stays true until Stop, unlike Unity, where it turns false once a
			// non-looping clip ends.
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			oneShots++;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed;
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}

		public Transform rectTransform { get { return transform; } }
	}
}
