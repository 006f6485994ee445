// Stand-in for the Unity engine: GameObject (activation, components, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, keep;
		public int layer;
		/// <summary>
		/// Any string can be stored as the tag here, while Unity throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.all.Add(this);
			if (Engine.quiet > 0) Engine.created.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (prefab) return false;
				for (Transform t = transform; t != null; t = t.parentT)
					if (!t.gameObject.active) return false;
				return true;
			}
		}

		// No life cycle message while a scene or a copy is built, for prefabs, or while being destroyed.
		internal bool Quiet { get { return Engine.quiet > 0 || prefab || dying; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			RefreshTree();
		}

		internal void RefreshTree()
		{
			if (Quiet) return;
			WakeSelf();
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.RefreshTree();
		}

		internal void WakeSelf()
		{
			if (Quiet) return;
			foreach (Component c in components.ToArray())
			{
				if (dying) return;
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) b.Refresh();
			}
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Collider) Engine.colliders.Add((Collider)c);
			if (c is Camera) Engine.cameras.Add((Camera)c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour) ((MonoBehaviour)c).Refresh();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			if (includeInactive || activeInHierarchy) Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			foreach (Component c in go.components)
				if (c is T) list.Add((T)(object)c);
			foreach (Transform t in go.transform.children)
				if (includeInactive || t.gameObject.active) Collect(t.gameObject, list, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			if (!activeInHierarchy) return default(T);
			for (Transform t = transform; t != null; t = t.parentT)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>
		/// If no script of the object has the method, nothing is logged here, unlike Unity, whose
		/// default RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage(string methodName) { Send(methodName, null, false); }

		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		// As Unity: to every script of an active object, enabled or not; no receiver is no error.
		internal void Send(string methodName, object value, bool withArg)
		{
			if (destroyed || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value, withArg);
		}

		// A path "a/b" matches an object b whose parent is a; a leading '/' asks for a root.
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			List<GameObject> all = Engine.all;
			for (int i = 0; i < all.Count; i++)
			{
				GameObject g = all[i];
				if (g.destroyed || g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int k = parts.Length - 2; k >= 0 && ok; k--)
				{
					t = t.parentT;
					ok = t != null && t.name == parts[k];
				}
				if (ok && (!name.StartsWith("/") || t.parentT == null)) return g;
			}
			return null;
		}
	}
}
