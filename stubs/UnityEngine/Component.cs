// Engine stand-in: components, behaviours that can be switched off, and scripts with their coroutines.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.InChildren<T>(false).ToArray(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; if (this is MonoBehaviour && gameObject != null) EngineHost.Refresh(gameObject, this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// awake: Awake was called; live: OnEnable was called last (not OnDisable); started: Start was called.
		internal bool awake, live, started;

		internal void Fresh() { awake = live = started = false; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Starts even on an inactive object; Unity refuses and logs an error.
			var c = new Coroutine { owner = this, routine = routine };
			EngineHost.routines.Add(c);
			c.Advance();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (var c in EngineHost.routines) if (c.owner == this) c.done = true;
		}
	}
}
