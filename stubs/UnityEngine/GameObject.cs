// Stand-in for UnityEngine.GameObject (plain, in memory).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool activeField = true;
		internal bool blank;   // a placeholder: GetComponent of a stand-in component adds it
		internal bool prefab;  // a root kept outside the scene; Instantiate copies are active
		internal bool keep;    // DontDestroyOnLoad
		internal int created;  // creation order
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.Add(this);
		}
		public GameObject(string name, params Type[] types) : this(name)
		{
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy { get { return activeField && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (value != activeField) Engine.ChangeActive(this, () => activeField = value);
		}

		internal GameObject Root() { Transform t = tr; while (t.parentT != null) t = t.parentT; return t.go; }
		internal bool InPrefab { get { return Root().prefab; } }
		internal List<GameObject> Subtree()
		{
			var l = new List<GameObject>();
			AddSubtree(l);
			return l;
		}
		void AddSubtree(List<GameObject> l)
		{
			l.Add(this);
			foreach (Transform c in tr.children.ToArray()) c.go.AddSubtree(l);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
				{
					Type add = need == typeof(Renderer) ? typeof(MeshRenderer) : need == null ? null : Engine.Concrete(need);
					if (add != null && Find(need) == null) AddComponent(add);
				}
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Awaken(c);
			return c;
		}

		Component Find(Type t)
		{
			foreach (Component c in components) if (!c.dead && t.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(Type t)
		{
			Component c = Find(t);
			// On a placeholder, a missing UnityEngine component type is added and returned here,
			// while Unity returns null when the object has no such component.
			if (c == null && blank && t.Assembly == typeof(Object).Assembly && Engine.Concrete(t) != null) c = AddComponent(Engine.Concrete(t));
			return c;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { Type t = Engine.TypeByName(type); return t == null ? null : GetComponent(t); }
		public Component[] GetComponents(Type t)
		{
			var l = new List<Component>();
			foreach (Component c in components) if (!c.dead && t.IsInstanceOfType(c)) l.Add(c);
			return l.ToArray();
		}
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
		public Component[] GetComponentsInChildren(Type t) { return GetComponentsInChildren(t, false); }
		public Component[] GetComponentsInChildren(Type t, bool includeInactive)
		{
			var l = new List<Component>();
			foreach (GameObject g in Subtree())
				if (includeInactive || g.activeInHierarchy) l.AddRange(g.GetComponents(t));
			return l.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
		public Component GetComponentInChildren(Type t)
		{
			Component[] all = GetComponentsInChildren(t, false);
			return all.Length > 0 ? all[0] : null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool found = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (!c.dead && c is MonoBehaviour) found |= Engine.Message(c, method, value, true);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			string first = path.Split('/')[0], rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
			foreach (GameObject g in Engine.Live())
			{
				if (g.name != first || !g.activeInHierarchy || (name.StartsWith("/") && g.tr.parentT != null)) continue;
				if (rest == null) return g;
				Transform t = g.tr.FindPath(rest, false);
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			// When no active object matches, a new placeholder object is made and returned here,
			// while Unity returns null.
			var made = new GameObject(first) { blank = true };
			return rest == null ? made : made.tr.Find(rest).go;
		}
		/// <summary>
		/// Here a tag that is not defined gives null, and gives an empty array in
		/// FindGameObjectsWithTag, unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in Engine.Live()) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			foreach (GameObject g in Engine.Live()) if (g.tag == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
