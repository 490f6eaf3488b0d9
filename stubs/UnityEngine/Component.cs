// Stands in for Unity (UnityEngine.Component and Behaviour): a plain stand-in for the engine, not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		// Unity 4's shortcuts to the component of that type
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in gameObject.components)
			{
				if (c is T)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// this object and its children, active ones only
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		private static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy)
				return;

			found.AddRange(t.GetComponents<T>());

			foreach (Transform child in t.children)
				Collect(child, found);
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.GetComponent<T>();
				if (c != null)
					return c;
			}
			return null;
		}

		/// <summary>
		/// The options argument is ignored: with no receiver nothing happens, whereas Unity logs an
		/// error under RequireReceiver.
		/// </summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			gameObject.BroadcastMessage(methodName, options);
		}

		// a field-by-field copy, not yet awake
		internal Component Copy()
		{
			// In the clone, fields pointing into the original hierarchy still point there, and
			// arrays are shared with the original. Unity's Instantiate repoints such references to
			// the clone's own parts and copies arrays.
			Component copy = (Component)MemberwiseClone();
			MonoBehaviour behaviour = copy as MonoBehaviour;
			if (behaviour != null)
				behaviour.awake = behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;

				isEnabled = value;

				MonoBehaviour behaviour = this as MonoBehaviour;
				if (behaviour != null && behaviour.awake && gameObject.inScene && gameObject.activeInHierarchy)
					Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
