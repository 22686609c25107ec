// Stand-in for the Unity engine: objects, components and scripts, as src/ calls them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null and converts to false.
		public static bool operator ==(Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>
		/// Only a GameObject can be passed here, and the copy keeps the original's name; Unity
		/// takes any Object and adds (Clone) to the name.
		/// </summary>
		public static Object Instantiate(Object original) => Loop.Clone((GameObject)original);
		/// <summary>
		/// Only a GameObject can be destroyed here, with no delay; Unity also destroys single
		/// components.
		/// </summary>
		public static void Destroy(Object obj) => Loop.destroying.Add((GameObject)obj);
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Loop.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));

		public void SetActive(bool value) {
			var tree = Tree().ToList();
			var before = tree.ConvertAll(g => g.activeInHierarchy);
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != before[i]) Loop.Switch(tree[i], !before[i]);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is Behaviour b && !Loop.building && activeInHierarchy) Loop.Activate(b);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag) => Loop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool awoken, started;

		// Turning a script on or off sends OnEnable or OnDisable once its object is awake and active.
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Loop.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Loop.invokes.Add(new Loop.Call { owner = this, method = methodName, at = Loop.now + time, every = repeatRate });
		public void CancelInvoke(string methodName) => Loop.invokes.RemoveAll(c => ReferenceEquals(c.owner, this) && c.method == methodName);
		public void StartCoroutine(IEnumerator routine) => Loop.Run(this, routine, null);
		public void StartCoroutine(string methodName) => Loop.Run(this, (IEnumerator)Loop.Send(this, methodName), methodName);
		public void StopCoroutine(string methodName) {
			foreach (var r in Loop.routines) if (ReferenceEquals(r.owner, this) && r.name == methodName) r.stopped = true;
		}
	}

	// Position is kept as an offset from the parent, so a child moves with it. Rotation is only stored.
	public class Transform : Component {
		Vector3 local;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation;

		public Vector3 position {
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		public Transform parent {
			get => up;
			set {
				var world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Adds the vector in world space and ignores rotation; by default, Unity's Translate moves
		/// along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) => position += translation;
	}
}
