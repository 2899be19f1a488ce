// A stand-in for the Unity engine, which is not to be had here: the scene and the loop that runs its frames, for the host.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		public static List<GameObject> scene = new List<GameObject>();
		// the scene that a script asked for, by name or build index, for the host to load after the frame
		public static object sceneAsked;
		internal static float time;
		internal static List<(GameObject, float)> destroys = new List<(GameObject, float)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		// runs one frame in Unity's order
		public static void Frame () {
			// Every frame lasts exactly one physics step, unlike Unity's varying frame time.
			Time.deltaTime = Time.fixedDeltaTime;
			time += Time.deltaTime;
			Input.Next();
			var objects = scene.FindAll(g => g.activeSelf);
			var scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts) {
				if (s.gameObject.activeSelf && started.Add(s)) {
					Send(s, "Awake");
					Send(s, "Start");
				}
			}
			scripts.ForEach(s => Send(s, "FixedUpdate"));
			foreach (var g in objects) {
				var rb = g.GetComponent<Rigidbody>();
				if (rb != null) {
					g.transform.position += rb.velocity * Time.deltaTime;
				}
			}
			Touch(objects);
			scripts.ForEach(s => Send(s, "Update"));
			foreach (var d in destroys.FindAll(d => d.Item2 <= time)) {
				destroys.Remove(d);
				d.Item1.SetActive(false);
				scene.Remove(d.Item1);
			}
		}

		// empties the scene, for the host to load the next one
		public static void Clear () {
			scene.Clear();
			destroys.Clear();
			started.Clear();
			contacts.Clear();
			sceneAsked = null;
			Input.held.Clear();
			Input.now.Clear();
		}

		// boxes that overlap are touching: Enter in the first frame, Stay after, Exit when they part
		static void Touch (List<GameObject> objects) {
			var colliders = objects.SelectMany(g => g.components.OfType<Collider>()).ToList();
			var touching = new HashSet<(Collider, Collider)>();
			for (var i = 0; i < colliders.Count; i++) {
				for (var j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
					// Overlap alone counts and nothing is pushed apart; Unity also resolves solid
					// contacts and sends these messages only where a Rigidbody is involved.
					if (a.gameObject != b.gameObject && System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z) {
						touching.Add((a, b));
						Contact(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
					}
				}
			}
			foreach (var (a, b) in contacts.Except(touching)) {
				Contact(a, b, "Exit");
			}
			contacts = touching;
		}

		static void Contact (Collider a, Collider b, string phase) {
			var trigger = a.isTrigger || b.isTrigger;
			Send(a.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? b : new Collision { gameObject = b.gameObject });
			Send(b.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? a : new Collision { gameObject = a.gameObject });
		}

		static void Send (GameObject g, string message, object arg) {
			foreach (var s in g.components.OfType<MonoBehaviour>().ToList()) {
				Send(s, message, arg);
			}
		}

		// calls the message by name, public or private, where the script declares it, on active objects only
		static void Send (MonoBehaviour s, string message, object arg = null) {
			var m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && s.gameObject.activeSelf) {
				m.Invoke(s, arg == null ? null : new[] { arg });
			}
		}
	}
}
