// A stand-in for the Unity engine, which is not to be had here: its objects and components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copy = Instantiate((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// an active copy that joins the scene, each component copied with its fields
		public static T Instantiate<T> (T original) where T : Object {
			var o = (GameObject)(Object)original;
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
			copy.components.Clear();
			foreach (var c in o.components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			return (T)(Object)copy;
		}

		// leaves the scene at the end of the frame, or that many seconds later
		public static void Destroy (Object obj, float t = 0) {
			// Only GameObjects can be destroyed here, while Unity can also destroy a single
			// component.
			PlayerLoop.destroys.Add(((GameObject)obj, PlayerLoop.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () => (T)(object)components.Find(c => c is T);

		/// <summary>
		/// Awake waits for the next Frame here, while Unity calls it at once on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) => PlayerLoop.scene.Find(g => g.activeSelf && g.name == name);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public void LookAt (Vector3 point) {
			var d = point - position;
			var pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(new Vector3((float)(pitch * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0));
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce (Vector3 force) {
			velocity += force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) => bools.GetValueOrDefault(name);
	}

	public class Camera : Component {
		public float orthographicSize = 5;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		public Color color;
	}

	// a box of size centred on its transform
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}
}
