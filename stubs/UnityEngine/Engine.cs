// Stands in for Unity: the host's part, kept small. The scene's objects, their messages, frames, invokes and level loads.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// called with the level's name once the scene that asked for it has ended
		public static System.Action<string> LevelLoader;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string levelToLoad;

		private class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// A prefab the host builds is not a scene object: it gets no messages and Find doesn't see it.
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			return go;
		}

		// One frame: Start before a behaviour's first Update, Update, the invokes that have come due,
		// rendering for each camera, and then the level asked for.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;

			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && Live(b))
						live.Add(b);
				}
			}

			foreach (MonoBehaviour b in live)
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			}

			foreach (MonoBehaviour b in live)
			{
				if (b.started && Live(b))
					Send(b, "Update");
			}

			foreach (Invocation due in invocations.FindAll(i => i.time <= Time.time))
			{
				invocations.Remove(due);
				if (!due.target.gameObject.destroyed)
					Send(due.target, due.method);
			}

			foreach (Camera camera in Camera.allCameras)
			{
				Camera.current = camera;
				foreach (MonoBehaviour b in live)
				{
					if (Live(b))
						Send(b, "OnWillRenderObject");
				}
			}
			Camera.current = null;

			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;

				foreach (GameObject go in objects.ToArray())
				{
					if (!go.destroyed && go.transform.parent == null)
						Destroy(go);
				}
				invocations.Clear();

				if (LevelLoader != null)
					LevelLoader(level);
			}
		}

		private static bool Live(MonoBehaviour b)
		{
			return b.awake && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		// Calls a message by name, private or public, as Unity does.
		internal static void Send(MonoBehaviour target, string name)
		{
			string key = target.GetType().FullName + "." + name;
			MethodInfo method;

			if (!methods.TryGetValue(key, out method))
			{
				for (System.Type t = target.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				methods[key] = method;
			}

			if (method != null)
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Wake(MonoBehaviour b)
		{
			b.awake = true;
			Send(b, "Awake");

			if (b.enabled)
				Send(b, "OnEnable");
		}

		// The object and its active children have become active (Awake once, OnEnable) or inactive (OnDisable).
		internal static void Activate(GameObject go, bool on)
		{
			if (!go.inScene)
				return;

			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;

				if (on && !b.awake)
					Wake(b);
				else if (b.awake && b.enabled)
					Send(b, on ? "OnEnable" : "OnDisable");
			}

			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.active)
					Activate(child.gameObject, on);
			}
		}

		internal static void Schedule(MonoBehaviour target, string method, float time)
		{
			Invocation invocation = new Invocation();
			invocation.target = target;
			invocation.method = method;
			invocation.time = time;
			invocations.Add(invocation);
		}

		// The clone of an object, its children and components (each a field-by-field copy), awake in the scene.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Clone(original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;

			if (clone.activeInHierarchy)
				Activate(clone, true);

			return clone;
		}

		private static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.active = original.active;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;

			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;

				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}

			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, go.transform);

			return go;
		}

		internal static void Destroy(GameObject go)
		{
			End(go, go.inScene && go.activeInHierarchy);

			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		private static void End(GameObject go, bool live)
		{
			foreach (Component c in go.components)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awake)
				{
					if (live && b.enabled)
						Send(b, "OnDisable");
					Send(b, "OnDestroy");
				}
			}

			go.destroyed = true;
			objects.Remove(go);

			foreach (Transform child in go.transform.children.ToArray())
				End(child.gameObject, live && child.gameObject.active);
		}
	}
}
