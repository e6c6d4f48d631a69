// Stand-in for the Unity engine, not the engine: components that only keep their values (no rendering, no sound, no animation clips).
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour {
		public readonly SortedDictionary<string, object> parameterValues = new SortedDictionary<string, object>();

		public void SetBool(string name, bool value) { parameterValues[name] = value; }
		public void SetFloat(string name, float value) { parameterValues[name] = value; }
		public bool GetBool(string name) { object value; return parameterValues.TryGetValue(name, out value) && (bool)value; }
		public float GetFloat(string name) { object value; return parameterValues.TryGetValue(name, out value) ? (float)value : 0; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets isPlaying, which then stays true; in Unity it turns false when the clip
		/// ends, and with no clip nothing plays.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
