// Engine stand-in: base of every engine object, with cloning, destruction and the "destroyed equals null" comparison.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		string _name;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject?.name : _name; }
			set { if (this is Component c) c.gameObject.name = value; else _name = value; }
		}

		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object x, Object y) { return Dead(x) || Dead(y) ? Dead(x) && Dead(y) : ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !Dead(exists); }

		public static void Destroy(Object obj) { if (!Dead(obj)) EngineHost.doomed.Add(obj); }

		// The first component of that type on an active object of the scene.
		public static Object FindObjectOfType(Type type)
		{
			return EngineHost.objects.Where(g => g.Active).SelectMany(g => g.comps).FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		// Clones a GameObject tree (or the tree of a component) with every reference inside it pointing at the clones;
		// other objects get a shallow copy with their own collections.
		public static Object Instantiate(Object original)
		{
			var go = original as GameObject ?? (original as Component)?.gameObject;
			if (go == null)
			{
				var copy = Copy(original);
				Remap(copy, null);
				copy._name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(go, null, map);
			root.name = go.name + "(Clone)";
			foreach (var o in map.Values)
				if (o is Component) Remap(o, map);
			EngineHost.Refresh(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(go.name) { self = go.self };
			clone.comps.Clear();
			map[go] = clone;
			foreach (var c in go.comps)
			{
				var n = (Component)Copy(c);
				n.gameObject = clone;
				if (n is Transform t) { t.kids = new List<Transform>(); t.parentT = parent; parent?.kids.Add(t); }
				if (n is MonoBehaviour b) b.Fresh();
				clone.comps.Add(n);
				map[c] = n;
			}
			foreach (var k in go.transform.kids) CloneTree(k.gameObject, clone.transform, map);
			return clone;
		}

		static Object Copy(Object o)
		{
			// This copies every field, private and unserialized ones included, while Unity's
			// Instantiate carries over only serialized fields and leaves the rest at the values a
			// new instance is constructed with.
			var n = (Object)o.MemberwiseClone();
			n.id = ++lastId;
			return n;
		}

		static void Remap(Object o, Dictionary<Object, Object> map)
		{
			for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(o, Map(f.GetValue(o), map));
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
			case Object o: return map != null && map.TryGetValue(o, out var n) ? n : o;
			// Listeners added at run time are not cloned: the clone's event starts with none.
			case Events.UnityEvent _: return new Events.UnityEvent();
			case Array a:
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object e) a.SetValue(Map(e, map), i);
				return a;
			case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) nl.Add(Map(e, map));
				return nl;
			// Dictionaries are copied here with their entries, while Unity does not serialize
			// dictionaries, so a Unity clone's dictionary holds only what its constructor puts
			// there.
			case IDictionary d when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(Dictionary<,>):
				var nd = (IDictionary)Activator.CreateInstance(v.GetType());
				foreach (DictionaryEntry e in d) nd[e.Key] = Map(e.Value, map);
				return nd;
			}
			return v;
		}
	}
}
