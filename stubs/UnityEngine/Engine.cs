// Stand-in for the Unity engine's player loop (UnityEngine): the host's side of the engine.
// Keeps the scene's objects, runs the life cycle (Awake, OnEnable, Start, Update, invokes,
// OnDisable, OnDestroy), loads the scenes and resources that the host registers, copies objects
// for Instantiate and runs one frame at a time for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroying = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingScene;
		static int building;

		/// <summary>Exceptions that scripts threw in their callbacks, as printed.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested { get; internal set; }
		public static string LoadedScene { get; private set; }
		public static Action<string> LogHandler = message => Console.Error.WriteLine(message);

		/// <summary>Forgets every object, scene, resource and key, and resets time, for a new run.</summary>
		public static void Reset()
		{
			objects.Clear(); destroying.Clear(); scenes.Clear(); resources.Clear(); keys.Clear(); Errors.Clear();
			pendingScene = LoadedScene = null; building = 0; QuitRequested = false;
			Time.Reset();
			Input.acceleration = Vector3.zero;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset)
		{
			if (asset is GameObject go)
				foreach (Transform t in go.transform.Tree()) { t.gameObject.isAsset = true; objects.Remove(t.gameObject); }
			resources[path] = asset;
		}
		/// <summary>Builds objects as a scene file would hold them: no callback runs until the build ends.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; Awaken(); }
		}
		public static void LoadLevel(string name) { pendingScene = name; }
		public static void PressKey(KeyCode key) { keys.Add(key); }
		public static void Log(string message) { LogHandler(message); }
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.pendingDestroy && !g.destroyed).ToList(); }

		/// <summary>One frame: a pending scene load, time, Start, Update, due invokes and destroys.</summary>
		public static void Frame(float seconds)
		{
			if (pendingScene != null) LoadPendingScene();
			Time.Advance(seconds);
			foreach (MonoBehaviour m in Live().Where(m => !m.started).ToList())
				if (Runs(m) && !m.started) { m.started = true; Call(m, "Start"); }
			foreach (MonoBehaviour m in Live().Where(m => m.started).ToList())
				if (Runs(m)) Call(m, "Update");
			if (Time.timeScale > 0)
				foreach (MonoBehaviour m in Live().Where(m => m.invokes.Count > 0).ToList())
					foreach (MonoBehaviour.Invocation i in m.invokes.ToList())
					{
						if (m.destroyed || !m.invokes.Contains(i) || i.due > Time.time) continue;
						if (i.rate > 0) i.due += i.rate; else m.invokes.Remove(i);
						Call(m, i.method);
					}
			foreach (Object o in destroying.ToList()) DestroyNow(o);
			destroying.Clear();
			keys.Clear();
		}

		static IEnumerable<MonoBehaviour> Live() { return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed); }
		static bool Runs(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

		static void LoadPendingScene()
		{
			string name = pendingScene;
			pendingScene = null;
			// The current scene's objects are destroyed before the name is checked, so an
			// unregistered scene leaves an empty scene in this stub; Unity logs an error and keeps
			// the scene it has.
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.transform.root.gameObject.keepOnLoad).ToList())
				DestroyNow(g);
			if (!scenes.TryGetValue(name, out Action build)) { Log("Scene '" + name + "' couldn't be loaded."); return; }
			LoadedScene = name;
			Build(build);
		}

		/// <summary>Runs Awake, then OnEnable, for components on active objects that have not woken yet.</summary>
		internal static void Awaken()
		{
			if (building > 0) return;
			foreach (GameObject g in objects.ToList())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
				{
					if (c.destroyed) continue;
					MonoBehaviour m = c as MonoBehaviour;
					if (!c.awoken) { c.awoken = true; if (m != null) Call(m, "Awake"); }
					if (m != null && m.enabled && !m.enabledSeen && g.activeInHierarchy) Call(m, "OnEnable");
				}
			}
		}

		/// <summary>Calls a script's method by name, as Unity's messages do; an exception is printed and the frame goes on.</summary>
		internal static void Call(Component target, string method)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
					info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == 0);
				methods[(type, method)] = info;
			}
			if (method == "OnEnable" && target is MonoBehaviour mb) mb.enabledSeen = true;
			if (method == "OnDisable" && target is MonoBehaviour md) md.enabledSeen = false;
			if (info == null) return;
			try { info.Invoke(target, null); }
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + method + ")\n" + e.InnerException.StackTrace);
			}
		}

		internal static void Destroy(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			if (o is GameObject go) foreach (Transform t in go.transform.Tree()) t.gameObject.pendingDestroy = true;
			o.pendingDestroy = true;
			destroying.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform t in go.transform.Tree().Reverse())
				{
					foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (o is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else o.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour m && m.awoken)
			{
				if (m.enabledSeen) Call(m, "OnDisable");
				Call(m, "OnDestroy");
			}
			c.destroyed = true;
		}

		/// <summary>Copies an object as Unity does: references inside the copied hierarchy point at the copies.</summary>
		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// An asset such as a material or mesh is handed back as the same instance here,
			// because Copy keeps any engine object as it is; Unity's Instantiate returns a new
			// copy of it.
			if (source == null) return Copy(original, new Dictionary<object, object>()) as Object;
			var map = new Dictionary<object, object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component from) CopyFields(from, pair.Value, map);
			Awaken();
			return original is Component ? (Object)map[original] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject clone = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component copy = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
				if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabled;
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParentRaw(clone.transform);
			return clone;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(to, Copy(f.GetValue(from), map));
		}

		/// <summary>Arrays and plain serializable objects are copied by value; engine objects are mapped or kept.</summary>
		static object Copy(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Object) return value;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map), i);
				return copy;
			}
			if (!Attribute.IsDefined(value.GetType(), typeof(SerializableAttribute))) return value;
			object plain = Activator.CreateInstance(value.GetType(), true);
			map[value] = plain;
			CopyFields(value, plain, map);
			return plain;
		}
	}
}
