// Stand-in for the Unity engine, not the engine: the scene's objects and scripts, with only the members the game calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj) {
			// Only GameObjects can be destroyed here: passing a component fails the cast, while
			// Unity removes the component.
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the method of that name on each enabled script, with the value where it takes one.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				MonoBehaviour script = c as MonoBehaviour;
				// A missing receiver is silently ignored here; in Unity, SendMessage by default
				// logs an error when nothing receives it.
				if (script != null) script.Call(methodName, value);
			}
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Writes to standard output, whereas Unity sends it to its log.
		/// </summary>
		public static void print(object message) {
			System.Console.WriteLine(message);
		}

		internal void Call(string methodName, object value) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (enabled && method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}
}
