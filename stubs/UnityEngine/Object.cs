// Stand-in for the Unity engine: Object (names, destroy, find, instantiate with serialized fields) and HideFlags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool dying, destroyed;
		string mName = "";
		public HideFlags hideFlags;

		public virtual string name { get { return mName; } set { mName = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void Destroy(Object obj) { if (obj) Engine.toDestroy.Add(obj); }

		public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }

		/// <summary>
		/// For an object below a root this marks the whole root hierarchy as kept, while Unity only
		/// accepts root objects and warns about others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			List<GameObject> all = Engine.all;
			for (int i = 0; i < all.Count; i++)
				if (!all[i].destroyed && all[i].activeInHierarchy)
					foreach (Component c in all[i].components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects and components can be copied here, since any other Object fails
			// this cast, while Unity also clones assets such as ScriptableObjects.
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Component> parts = new List<Component>();
			GameObject copy = null;
			Engine.Build(delegate
			{
				copy = CopyObject(src, null, map, parts);
				foreach (Component c in parts)
				{
					CopyFields(c, map[c], c.GetType(), map, 0);
					if (c is Behaviour) ((Behaviour)map[c]).mEnabled = ((Behaviour)c).mEnabled;
				}
				copy.name = src.name + "(Clone)";
				if (place)
				{
					copy.transform.position = position;
					copy.transform.rotation = rotation;
				}
			});
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> parts)
		{
			GameObject go = new GameObject(src.name);
			go.active = src.active;
			go.layer = src.layer;
			go.tag = src.tag;
			Transform s = src.transform, t = go.transform;
			t.parentT = parent;
			if (parent != null) parent.children.Add(t);
			t.localPosition = parent == null ? s.position : s.localPosition;
			t.localRotation = parent == null ? s.rotation : s.localRotation;
			t.localScale = s.localScale;
			map[src] = go;
			map[s] = t;
			foreach (Component c in src.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(n);
					map[c] = n;
					parts.Add(c);
				}
			foreach (Transform child in s.children)
				CopyObject(child.gameObject, t, map, parts);
			return go;
		}

		static readonly Dictionary<Type, List<FieldInfo>> serialized = new Dictionary<Type, List<FieldInfo>>();
		static readonly object Skip = new object();

		// Unity's serialization rules: public or [SerializeField], not static, readonly, const or [NonSerialized].
		static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> list;
			if (serialized.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						list.Add(f);
			return serialized[type] = list;
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				object v = CopyValue(f.GetValue(src), map, depth);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			object mapped;
			// A null field stays null in the copy, whereas Unity's serializer gives the copy a new
			// instance for a null field of a [Serializable] class.
			if (v == null) return null;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (depth > 7 || v is Delegate) return Skip;
			if (t.IsArray)
			{
				if (t.GetArrayRank() != 1) return Skip;
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), map, depth + 1);
					if (e != Skip) b.SetValue(e, i);
				}
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList b = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v)
				{
					object e = CopyValue(o, map, depth + 1);
					b.Add(e == Skip ? null : e);
				}
				return b;
			}
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace != null && t.Namespace.StartsWith("System")) return Skip;
			object n = Activator.CreateInstance(t, true);
			CopyFields(v, n, t, map, depth + 1);
			return n;
		}
	}
}
