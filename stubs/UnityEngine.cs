// Stand-in for the Unity engine's object model (UnityEngine): scene objects, the components and
// value types that src/ and example/ call. It draws nothing and simulates no physics.

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

		/// <summary>
		/// Position and rotation are ignored, and only the original's components are copied, not
		/// its children. Unity places the clone at the given pose and copies the whole hierarchy.
		/// </summary>
		public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)", original.tag);
			foreach (var c in original.components)
				copy.Add(c.Clone());
			Engine.Awaken(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag;
		public bool activeSelf = true;
		public readonly Transform transform = new Transform();
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name, string tag = "Untagged", GameObject parent = null)
		{
			this.name = name;
			this.tag = tag;
			transform.gameObject = this;
			transform.parent = parent?.transform;
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal IEnumerable<GameObject> children => Engine.objects.Where(g => g.transform.parent == transform);

		/// <summary>
		/// Unlike Unity, switching an object on or off here sends no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Engine.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Inactive children are searched too, whereas Unity's GetComponentInChildren skips
		/// inactive objects unless asked otherwise.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? children.Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		/// <summary>
		/// A tag that was never defined gives null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		public override string ToString() => name;
	}

	public class Transform : Object
	{
		public Transform parent;
		public GameObject gameObject;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		internal virtual Component Clone() => (Component)MemberwiseClone();
		public override string ToString() => gameObject.name;
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
		public static void print(object message) => Debug.Log(message);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
		public override string ToString() => "offset " + mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Sprite : Object
	{
		public string name;
		public override string ToString() => name;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public Dictionary<string, int> triggers = new Dictionary<string, int>();

		public bool GetBool(string name) => bools.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => bools[name] = value;
		public void SetTrigger(string name) => triggers[name] = triggers.GetValueOrDefault(name) + 1;
		internal override Component Clone() => new Animator { bools = new(bools), triggers = new(triggers) };
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// One physics step of 0.02 s on a mass of 1.
		public void AddForce(Vector2 force) => velocity += force * 0.02f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => $"RGB({r}, {g}, {b})";
	}

	public enum KeyCode { None, Escape, R }

	public class HideInInspector : Attribute { }

	public static class Mathf
	{
		public static float Pow(float f, float p) => MathF.Pow(f, p);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here, whereas Unity's Screen reports the actual resolution.
		/// </summary>
		public const int width = 1280, height = 720;
	}
}
