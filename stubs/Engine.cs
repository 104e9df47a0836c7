// Stand-in for the Unity player loop: the scene's objects, the life-cycle messages, coroutines, invokes, destroys and scene loads.
// The host drives it: Engine.scenes, Engine.Load, Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call { public MonoBehaviour owner; public string method; public float at, rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public AsyncOperation wait; public int frame; }

		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static bool quit;
		public static int errors;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> destroys = new List<Object>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static bool building;
		internal static int pendingLevel = -1;
		internal static AsyncOperation loading;

		internal static void Enter(GameObject go) { objects.Add(go); }

		// Builds the objects of a scene or a prefab with no Awake until all of them exist; then wakes the new ones.
		public static void Build(Action build)
		{
			bool was = building;
			int first = objects.Count;
			building = true;
			try { build(); } finally { building = was; }
			if (!was) foreach (GameObject go in objects.Skip(first).ToArray()) if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) Wake(c);
		}

		// Takes a GameObject and its children out of the scene, as a prefab that only Instantiate copies.
		public static void MakeTemplate(GameObject go)
		{
			go.template = true;
			objects.Remove(go);
			foreach (Transform t in go.transform.children) MakeTemplate(t.gameObject);
		}

		public static void Load(int level)
		{
			Clear();
			Application.loadedLevel = level;
			Build(scenes[level]);
		}

		// Destroys the scene (each OnDestroy runs) and drops its routines, invokes and pending loads.
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			pendingLevel = -1;
			loading = null;
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
		}

		public static void Step()
		{
			Time.frameCount++;
			// Time advances by a fixed frameStep scaled by timeScale, unlike Unity, which measures
			// the real frame time.
			Time.deltaTime = Time.frameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run exactly once per frame with that frame's
				// deltaTime, whereas Unity runs them at a fixed timestep, zero or several times
				// per frame.
				CallAll("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			RunStarts();
			CallAll("Update");
			RunRoutines();
			RunInvokes();
			CallAll("LateUpdate");
			Camera.Visibility();
			EndOfFrame();
		}

		internal static IEnumerable<Component> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (!c.destroyed) yield return c;
		}

		public static void RunStarts()
		{
			foreach (Component c in Live())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.onEnabled && !b.started) { b.started = true; Invoke(b, "Start", null); }
			}
		}

		static void CallAll(string method)
		{
			foreach (Component c in Live())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.onEnabled && b.started && !b.destroyed && b.gameObject.activeInHierarchy) Invoke(b, method, null);
			}
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || building || c.gameObject.template || !c.gameObject.activeInHierarchy || c.destroyed) return;
			if (!b.awake) { b.awake = true; Invoke(b, "Awake", null); }
			if (b.enabled && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.onEnabled = true; Invoke(b, "OnEnable", null); }
		}

		static void Sleep(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || !b.onEnabled) return;
			b.onEnabled = false;
			Invoke(b, "OnDisable", null);
		}

		internal static void ActiveChanged(GameObject go, bool now)
		{
			foreach (Component c in go.components.ToArray()) if (now) Wake(c); else { Sleep(c); routines.RemoveAll(r => r.owner == (object)c); }
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, now);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.enabled) Wake(b); else Sleep(b);
		}

		static MethodInfo Find(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!byName.TryGetValue(name, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				byName[name] = m;
			}
			return m;
		}

		// Calls a method by name as Unity does: true when the component has it.
		internal static bool Invoke(Component c, string name, object[] args)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] pass = null;
			if (ps.Length == 1 && args != null && (args[0] == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(args[0]))) pass = args;
			else if (ps.Length > 0)
			{
				Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": its parameters do not fit");
				return true;
			}
			try
			{
				object r = m.Invoke(c, pass);
				if (r is IEnumerator) StartRoutine((MonoBehaviour)c, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace); }
			return true;
		}

		internal static void Send(GameObject go, string method, object[] args, bool broadcast)
		{
			if (Deliver(go, method, args, broadcast) == 0) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		// Messages reach every component of an active object, enabled or not; none for an inactive one.
		public static int Deliver(GameObject go, string method, object[] args, bool broadcast)
		{
			int n = 0;
			if (!go.activeInHierarchy) return 0;
			foreach (Component c in go.components.ToArray()) if (!c.destroyed && Invoke(c, method, args)) n++;
			if (broadcast) foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeInHierarchy) n += Deliver(t.gameObject, method, args, true);
			return n;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, routine = e };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		// Runs the coroutine to its next yield: null waits a frame, an AsyncOperation until it is done.
		static bool Advance(Routine r)
		{
			try
			{
				if (!r.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType().Name);
				return false;
			}
			// Only an AsyncOperation is waited on. Any other yielded value, such as WaitForSeconds
			// or a Coroutine, resumes on the next frame, unlike Unity, which waits the given
			// seconds or until the nested coroutine ends.
			r.wait = r.routine.Current as AsyncOperation;
			r.frame = Time.frameCount;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				bool ready = r.wait != null ? r.wait.isDone : Time.frameCount > r.frame;
				if (r.owner.destroyed || ready && !Advance(r)) routines.Remove(r);
			}
		}

		static void RunInvokes()
		{
			foreach (Call i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.at > Time.time) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				i.at += Math.Max(i.rate, Time.frameStep);
				Invoke(i.owner, i.method, null);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null)) destroys.Add(obj);
		}

		static void EndOfFrame()
		{
			foreach (Object d in destroys.ToArray()) DestroyNow(d);
			destroys.Clear();
			objects.RemoveAll(go => go.destroyed);
			// Async loading moves progress up by a fixed 0.3 each frame and starts the load once
			// it reaches 0.9, unlike Unity, where progress follows the real load.
			if (loading != null && !loading.isDone && (loading.progress += 0.3f) >= 0.9f) { loading.progress = 0.9f; pendingLevel = loading.level; }
			if (pendingLevel < 0) return;
			int level = pendingLevel;
			pendingLevel = -1;
			if (!scenes.ContainsKey(level)) { Debug.LogError("Level " + level + " couldn't be loaded because it is not in the build"); return; }
			AsyncOperation done = loading;
			loading = null;
			Load(level);
			if (done != null) { done.progress = 1; done.isDone = true; }
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				Sleep(c);
				Behaviour b = c as Behaviour;
				if (b != null && b.awake) Invoke(b, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				Sleep(c);
				Behaviour b = c as Behaviour;
				if (b != null && b.awake) Invoke(b, "OnDestroy", null);
				c.destroyed = true;
			}
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		// Instantiate: copies the GameObject with its children, components and serialized fields; references inside point at the copies.
		internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = Clone(src, map);
				foreach (var pair in map.ToArray()) if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				copy.name = src.name + "(Clone)";
				copy.transform.localPosition = position ?? src.transform.position;
				copy.transform.localRotation = position.HasValue ? rotation : src.transform.rotation;
			});
			return original is GameObject ? copy : map[original];
		}

		static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			if (!src.activeSelf) go.SetActive(false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children)
			{
				GameObject child = Clone(t.gameObject, map);
				child.transform.SetParent(go.transform, false);
			}
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// A field holding a plain class object, a dictionary or any other value that
					// is neither an array nor a generic list keeps its reference, so the original
					// and the copy share it. Unity gives the copy its own serialized values, and
					// it leaves fields it doesn't serialize, such as readonly ones, at their
					// initial values.
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array a = value as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
				return n;
			}
			IList l = value as IList;
			if (l != null && value.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object x in l) n.Add(Remap(x, map));
				return n;
			}
			return value;
		}
	}

	public class Coroutine { }

	public class AsyncOperation
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
