// Stands in for Unity (UnityEngine.GameObject): a plain stand-in for the engine, not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isPrefab;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// A scene object: not destroyed and not under a prefab the host built.
		internal bool inScene
		{
			get
			{
				Transform root = transform;
				while (root.parent != null)
					root = root.parent;
				return !destroyed && !root.gameObject.isPrefab;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;

			bool wasActive = activeInHierarchy;
			active = value;

			if (wasActive != activeInHierarchy)
				Engine.Activate(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);

			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && inScene && activeInHierarchy)
				Engine.Wake(behaviour);

			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return transform.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.GetComponentsInChildren<T>();
		}

		/// <summary>
		/// A message with no receiver does nothing here, while Unity's SendMessage logs an error by
		/// default.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
					Engine.Send((MonoBehaviour)c, methodName);
			}
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>())
				Engine.Send(behaviour, methodName);
		}

		// active scene objects only
		public static GameObject Find(string name)
		{
			// A slash in the name is not read as a hierarchy path here, as it is in Unity.
			return Engine.objects.Find(go => go.name == name && go.inScene && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, while Unity throws.
			return Engine.objects.Find(go => go.tag == tag && go.inScene && go.activeInHierarchy);
		}
	}
}
