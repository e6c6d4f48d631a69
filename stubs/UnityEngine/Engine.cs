// Stand-in for the Unity engine, not the engine: input, time, levels, and the host's plain calls that run frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { Alpha1, Alpha2, Alpha3, E, P }

	// The host sets each frame's input: keys and buttons pressed in it, axes held.
	public static class Input {
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static float GetAxisRaw(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }
		// No smoothing.
		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool quitRequested;

		/// <summary>
		/// In this stub only the name changes and the scene stays; Unity loads the new scene.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Time {
		/// <summary>
		/// Fixed here: every frame lasts 0.02 s. In Unity deltaTime varies from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	// The host's side: the scene, one frame in Unity's order, and emptying it all.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void RunFrame() {
			foreach (MonoBehaviour script in All<MonoBehaviour>())
				if (script.enabled && !script.started) {
					script.started = true;
					script.Call("Start", null);
				}
			// Exactly one FixedUpdate per frame; Unity may run zero or several.
			foreach (MonoBehaviour script in All<MonoBehaviour>()) script.Call("FixedUpdate", null);
			PhysicsStep();
			foreach (MonoBehaviour script in All<MonoBehaviour>()) script.Call("Update", null);
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
		}

		public static void Clear() {
			objects.Clear();
			destroyed.Clear();
			contacts.Clear();
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
			Input.axes.Clear();
			Application.loadedLevelName = null;
			Application.quitRequested = false;
		}

		static List<T> All<T>() where T : Component {
			return objects.SelectMany(o => o.components.OfType<T>()).ToList();
		}

		// Bodies move by their velocity; overlapping boxes, one a trigger and one with a body, get trigger messages.
		static void PhysicsStep() {
			// Bodies move without gravity or collisions, unlike Unity's defaults.
			foreach (Rigidbody2D body in All<Rigidbody2D>()) {
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + body.velocity.x * Time.fixedDeltaTime, p.y + body.velocity.y * Time.fixedDeltaTime, p.z);
			}
			List<BoxCollider2D> boxes = All<BoxCollider2D>().FindAll(box => box.enabled);
			HashSet<(Collider2D, Collider2D)> before = contacts;
			contacts = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (!Triggers(a, b)) continue;
					contacts.Add((a, b));
					// No OnTriggerExit2D is ever sent, unlike Unity.
					if (!before.Contains((a, b))) Send("OnTriggerEnter2D", a, b);
					Send("OnTriggerStay2D", a, b);
				}
		}

		static void Send(string message, Collider2D a, Collider2D b) {
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}

		static bool Triggers(BoxCollider2D a, BoxCollider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return (a.isTrigger || b.isTrigger) && (a.rigidbody2D != null || b.rigidbody2D != null)
				&& Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
		}
	}
}
