// Engine stand-in: a named object of the scene tree holding its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true, asset, keep;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			EngineHost.objects.Add(this);
		}

		// Active in the scene: itself and every parent active, and not under a prefab asset.
		internal bool Active { get { return Chain && !transform.root.gameObject.asset; } }
		internal bool Chain { get { var p = transform.parent; return self && (p == null || p.gameObject.Chain); } }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)comps[0]; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			EngineHost.Refresh(this);
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			if (c is Transform t) return (T)(Component)transform.Replace(t);
			Attach(c);
			EngineHost.Refresh(this, c);
			return c;
		}

		public Component GetComponent(Type type) { return comps.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return comps.OfType<T>().ToArray(); }

		// Depth first over the active part of the tree, itself first.
		internal IEnumerable<T> InChildren<T>(bool all)
		{
			if (!all && !Chain) yield break;
			foreach (var c in comps.OfType<T>()) yield return c;
			foreach (var k in transform.kids.ToArray())
				foreach (var c in k.gameObject.InChildren<T>(all)) yield return c;
		}
		public T GetComponentInChildren<T>() where T : Component { return InChildren<T>(false).FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			var path = name.Split('/');
			var rest = string.Join("/", path.Skip(rooted ? 2 : 1));
			foreach (var go in EngineHost.objects)
			{
				if (go.name != path[rooted ? 1 : 0] || !go.Active || rooted && go.transform.parent != null) continue;
				var t = rest.Length == 0 ? go.transform : go.transform.FindChild(rest);
				if (t != null && t.gameObject.Active) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// Here a message that no script handles is silently ignored, while Unity's default option
		/// logs a missing-receiver error. It is also delivered to an inactive object, which Unity
		/// skips.
		/// </summary>
		public void SendMessage(string methodName, object value = null) { EngineHost.Send(this, methodName, value); }
	}
}
