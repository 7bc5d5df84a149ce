// Stand-in for the Unity engine: the host side that Unity's player loop does. Scenes and prefabs registered by the
// host, the frame loop (Awake/OnEnable/Start/Update/LateUpdate, coroutines, Invoke, end-of-frame destroys),
// name-based messages by reflection, Instantiate's hierarchy cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<string> s_SceneNames = new List<string>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string), Msg[]> s_Methods = new Dictionary<(Type, string), Msg[]>();
		static bool s_InStep, s_Purge;
		static string s_PendingScene;
		static string s_DataDir;

		class Invocation { public MonoBehaviour mb; public string name; public float time; public float rate; public bool done; }
		internal sealed class Msg { public MethodInfo m; public int n; public Type p0; }

		// ---------------- host API ----------------
		public static int Frame { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static int LoadedLevel { get; private set; } = -1;
		public static string LoadedLevelName { get; private set; } = "";

		/// Folder of the PlayerPrefs file and of persistentDataPath: $GAME_DATA_DIR, else ~/.game-data.
		public static string DataDir
		{
			get
			{
				if (s_DataDir == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					s_DataDir = !string.IsNullOrEmpty(env) ? env : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				}
				Directory.CreateDirectory(s_DataDir);
				return s_DataDir;
			}
			set { s_DataDir = value; }
		}

		public static void RegisterScene(string name, Action build) { if (!s_Scenes.ContainsKey(name)) s_SceneNames.Add(name); s_Scenes[name] = build; }

		/// Destroys every root object not marked DontDestroyOnLoad, runs the scene's build action, then sends
		/// OnLevelWasLoaded(index). Called from a script during a frame, it happens at the end of that frame.
		public static void LoadScene(string name)
		{
			if (s_InStep) { s_PendingScene = name; return; }
			Action build;
			if (name == null || !s_Scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered."); return; }
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_IsAsset && !go.m_DontDestroy) DestroyNow(go);
			s_PendingDestroy.RemoveAll(p => Object.IsNull(p.Key));
			Purge();
			LoadedLevel = s_SceneNames.IndexOf(name); LoadedLevelName = name;
			Time.s_LevelLoadTime = Time.time;
			try { build(); } catch (Exception e) { Debug.LogException(e); }
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) CallMessage(mb, "OnLevelWasLoaded", LoadedLevel);
		}

		/// Destroys every live object, the DontDestroyOnLoad ones too, with their coroutines and Invokes: a fresh start.
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_IsAsset) DestroyNow(go);
			s_Coroutines.Clear(); s_Invokes.Clear(); s_PendingDestroy.Clear(); s_PendingScene = null;
			Purge();
		}

		/// A prefab (or asset-bundle object) for Resources.Load and AssetBundle.LoadAsset. The object becomes an asset:
		/// outside the scene (activeInHierarchy false, no messages, kept across LoadScene, not found by Find).
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			if (path == null || prefab == null) return;
			s_Prefabs[path] = prefab;
			bool was = prefab.activeInHierarchy;
			prefab.m_IsAsset = true;
			Transform t = prefab.m_Transform;
			if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }   // a prefab is a root of its own
			if (was) { List<GameObject> l = new List<GameObject>(); CollectTree(prefab, l, false); foreach (GameObject g in l) foreach (Component c in g.m_Components) if (c is MonoBehaviour mb) { StopCoroutines(mb, x => true); mb.m_OnEnableCalled = false; } }
		}

		internal static GameObject FindPrefab(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			GameObject go;
			if (s_Prefabs.TryGetValue(path, out go)) return go;
			string last = LastSegment(path);
			// A bare last path segment matches any registered prefab whose key ends in that
			// segment, so "Foo" also finds "Prefabs/Foo". Unity's Resources.Load matches only the
			// full path under a Resources folder.
			foreach (var p in s_Prefabs) if (p.Key == last || LastSegment(p.Key) == last) return p.Value;
			return null;
		}
		static string LastSegment(string p) { int i = p.LastIndexOfAny(new[] { '/', '\\' }); return i < 0 ? p : p.Substring(i + 1); }

		/// Input.GetKeyDown(key) is true during the next frame (GetKeyUp the frame after).
		public static void PressKey(KeyCode key) { Input.s_Pending.Add(key); }

		/// The finger's touches over the next frames, one a frame (Input.touchCount / GetTouch).
		public static void TouchScreen(params Touch[] frames) { foreach (Touch t in frames) Input.s_Fingers.Enqueue(t); }

		/// All live behaviours (active or not), for the host's button dispatch.
		public static IEnumerable<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in s_Behaviours) if (!mb.m_Destroyed && !mb.m_GameObject.IsAsset) l.Add(mb);
			return l;
		}

		/// One frame: Time, Start, Update, Invokes, coroutines, LateUpdate, end-of-frame coroutines, scene load, destroys.
		public static void Step(float dt)
		{
			Frame++;
			Time.Advance(dt, Frame);
			Input.BeginFrame();
			s_InStep = true;
			try
			{
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnableCalled) continue;
					mb.m_Started = true;
					IEnumerator e = CallMessage(mb, "Start") as IEnumerator;
					if (e != null) StartCoroutine(mb, e, null);
				}
				RunUpdate("Update");
				RunInvokes();
				RunCoroutines(false);
				RunUpdate("LateUpdate");
				RunCoroutines(true);
			}
			finally { s_InStep = false; }
			if (s_PendingScene != null) { string s = s_PendingScene; s_PendingScene = null; LoadScene(s); }
			List<KeyValuePair<Object, float>> due = s_PendingDestroy.FindAll(p => p.Value <= Time.time);
			s_PendingDestroy.RemoveAll(p => p.Value <= Time.time);
			foreach (var p in due) DestroyNow(p.Key);
			Purge();
		}

		static void RunUpdate(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Started && mb.m_OnEnableCalled) CallMessage(mb, message);
		}

		static void Purge()
		{
			if (!s_Purge) return;
			s_Purge = false;
			s_Objects.RemoveAll(g => g.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done);
			s_Invokes.RemoveAll(i => i.done);
		}

		// ---------------- registry ----------------
		internal static void Register(GameObject go) { s_Objects.Add(go); }
		internal static IEnumerable<GameObject> LiveObjects() { foreach (GameObject g in s_Objects.ToArray()) if (!g.m_Destroyed && !g.IsAsset) yield return g; }

		internal static Object[] FindObjects(Type type, bool first)
		{
			List<Object> l = new List<Object>();
			if (type == null) return l.ToArray();
			foreach (GameObject g in LiveObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) l.Add(g);
				foreach (Component c in g.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) l.Add(c);
				if (first && l.Count > 0) break;
			}
			return l.ToArray();
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in LiveObjects())
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.m_Transform; bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.m_Parent; ok = t != null && t.m_GameObject.name == parts[i]; }
				if (ok && rooted && t.m_Parent != null) ok = false;
				if (ok) return g;
			}
			return null;
		}

		internal static void CollectTree(GameObject go, List<GameObject> list, bool activeOnly)
		{
			if (activeOnly && !go.activeInHierarchy) return;
			list.Add(go);
			foreach (Transform c in go.m_Transform.m_Children) CollectTree(c.m_GameObject, list, activeOnly);
		}

		// ---------------- activation and lifecycle ----------------
		internal static void SetActive(GameObject go, bool value)
		{
			if (go.m_Destroyed || go.m_ActiveSelf == value) return;
			bool was = go.activeInHierarchy;
			go.m_ActiveSelf = value;
			bool now = go.activeInHierarchy;
			if (was != now) HierarchyChanged(go, now);
		}

		internal static void HierarchyChanged(GameObject go, bool now)
		{
			List<GameObject> l = new List<GameObject>();
			l.Add(go);
			foreach (Transform c in go.m_Transform.m_Children) CollectSelfActive(c.m_GameObject, l);
			foreach (GameObject g in l)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed) continue;
					if (now) Wake(mb);
					else
					{
						StopCoroutines(mb, x => true);
						if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; CallMessage(mb, "OnDisable"); }
					}
				}
			}
		}
		static void CollectSelfActive(GameObject go, List<GameObject> l)
		{
			if (!go.m_ActiveSelf) return;
			l.Add(go);
			foreach (Transform c in go.m_Transform.m_Children) CollectSelfActive(c.m_GameObject, l);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
			if (!mb.m_Awakened) { mb.m_Awakened = true; CallMessage(mb, "Awake"); }
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnableCalled = true; CallMessage(mb, "OnEnable");
			}
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.m_Enabled == value) return;
			b.m_Enabled = value;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || mb.m_GameObject == null || !mb.m_Awakened || !mb.m_GameObject.activeInHierarchy) return;
			if (value && !mb.m_OnEnableCalled) { mb.m_OnEnableCalled = true; CallMessage(mb, "OnEnable"); }
			else if (!value && mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; CallMessage(mb, "OnDisable"); }
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (Object.IsNull(go) || type == null) return null;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) { Debug.LogError("AddComponent: '" + type + "' is not a component type."); return null; }
			if (type == typeof(Transform)) return go.m_Transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && go.GetComponent(req) == null) AddComponent(go, req);
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			Attach(go, c);
			if (c is MonoBehaviour mb) Wake(mb);
			return c;
		}
		static void Attach(GameObject go, Component c)
		{
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
		}

		// ---------------- destroy ----------------
		internal static void Destroy(Object obj, float t)
		{
			if (Object.IsNull(obj)) return;
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go) { DestroyGameObject(go); return; }
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
			Component c = obj as Component;
			if (c != null)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; CallMessage(mb, "OnDisable"); }
					if (mb.m_Awakened) CallMessage(mb, "OnDestroy");
					Forget(mb);
				}
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
				c.m_Destroyed = true;
				s_Purge = true;
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			CollectTree(go, all, false);
			if (go.activeInHierarchy) HierarchyChanged(go, false);
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray())
					if (c is MonoBehaviour mb && !mb.m_Destroyed && mb.m_Awakened) CallMessage(mb, "OnDestroy");
			if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components) { c.m_Destroyed = true; if (c is MonoBehaviour mb) Forget(mb); }
				g.m_Destroyed = true;
			}
			s_Purge = true;
		}
		static void Forget(MonoBehaviour mb)
		{
			StopCoroutines(mb, x => true);
			CancelInvoke(mb, null);
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component c ? c.m_GameObject : null);
			if (Object.IsNull(go)) return;
			// For a child object, this keeps the root of its hierarchy. Unity keeps only root
			// GameObjects, or components on them: for a child it logs a warning and keeps nothing.
			go.m_Transform.root.m_GameObject.m_DontDestroy = true;
		}

		// ---------------- messages ----------------
		static Msg[] Methods(Type type, string name)
		{
			Msg[] r;
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue((type, name), out r)) return r;
				List<Msg> l = new List<Msg>();
				HashSet<int> seen = new HashSet<int>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.IsGenericMethodDefinition) continue;
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length > 1 || seen.Contains(ps.Length)) continue;  // the most derived declaration wins
						seen.Add(ps.Length);
						l.Add(new Msg { m = m, n = ps.Length, p0 = ps.Length == 1 ? ps[0].ParameterType : null });
					}
				r = l.ToArray();
				s_Methods[(type, name)] = r;
				return r;
			}
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}

		static object CallMessage(MonoBehaviour mb, string name)
		{
			foreach (Msg m in Methods(mb.GetType(), name)) if (m.n == 0) return Invoke(mb, m.m, null);
			return null;
		}
		static void CallMessage(MonoBehaviour mb, string name, int arg)
		{
			foreach (Msg m in Methods(mb.GetType(), name)) if (m.n == 1) { Invoke(mb, m.m, new object[] { Arg(m.p0, arg) }); return; }
		}

		// Calls methodName (0 or 1 parameter, any visibility) on every behaviour of an active object.
		internal static bool SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (!Object.IsNull(go) && go.activeInHierarchy && name != null)
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed) continue;
					Msg m = Pick(Methods(mb.GetType(), name), value, hasValue);
					if (m == null) continue;
					received = true;
					Invoke(mb, m.m, m.n == 0 ? null : new object[] { Arg(m.p0, value) });
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return received;
		}
		static Msg Pick(Msg[] ms, object value, bool hasValue)
		{
			Msg zero = null, one = null;
			foreach (Msg m in ms) if (m.n == 0) zero = m; else one = m;
			if (hasValue && one != null && (value == null || one.p0.IsInstanceOfType(value) || value.GetType().IsEnum || value is IConvertible)) return one;
			return zero ?? one;
		}
		static object Arg(Type t, object value)
		{
			if (value == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(value)) return value;
			try
			{
				if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(value));
				return Convert.ChangeType(value, t);
			}
			catch (Exception) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
		}

		// ---------------- coroutines ----------------
		internal static Coroutine StartCoroutine(MonoBehaviour mb, string methodName, object value, bool hasValue)
		{
			Msg m = Object.IsNull(mb) || methodName == null ? null : Pick(Methods(mb.GetType(), methodName), value, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			if (!mb.m_GameObject.activeInHierarchy) { InactiveError(mb); return null; }
			IEnumerator e = Invoke(mb, m.m, m.n == 0 ? null : new object[] { Arg(m.p0, value) }) as IEnumerator;
			return StartCoroutine(mb, e, methodName);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (Object.IsNull(mb) || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy) { InactiveError(mb); return null; }
			Coroutine co = new Coroutine { m_Owner = mb, m_Routine = routine, m_Name = name };
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void InactiveError(MonoBehaviour mb)
		{
			Debug.LogError("Coroutine couldn't be started because the the game object '" + (Object.IsNull(mb) ? "null" : mb.name) + "' is inactive!");
		}

		static void Advance(Coroutine co)
		{
			if (co.m_Done) return;
			bool more;
			try { more = co.m_Routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (co.m_Done) return;
			if (!more) { Finish(co); return; }
			object y = co.m_Routine.Current;
			co.m_Frame = Frame; co.m_Kind = 0; co.m_Child = null; co.m_Www = null;
			if (y is WaitForSeconds ws) { co.m_Kind = 1; co.m_Until = Time.time + ws.m_Seconds; }
			else if (y is WaitForEndOfFrame) co.m_Kind = 2;
			else if (y is Coroutine child) { co.m_Kind = 3; co.m_Child = child; if (!child.m_Done) child.m_Parent = co; }
			else if (y is WWW www) { co.m_Kind = 4; co.m_Www = www; }
			else if (y is IEnumerator e)
			{
				Coroutine c = new Coroutine { m_Owner = co.m_Owner, m_Routine = e };
				s_Coroutines.Add(c);
				co.m_Kind = 3; co.m_Child = c; c.m_Parent = co;
				Advance(c);
			}
		}
		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Purge = true;
			Coroutine parent = co.m_Parent;
			if (parent != null && !parent.m_Done && parent.m_Child == co) Advance(parent);
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			switch (co.m_Kind)
			{
				case 1: return Frame > co.m_Frame && Time.time >= co.m_Until;
				case 2: return endOfFrame;
				case 3: return co.m_Child.m_Done && Frame > co.m_Frame;
				case 4: return co.m_Www.isDone;
				default: return Frame > co.m_Frame;
			}
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || (co.m_Kind == 2) != endOfFrame) continue;
				if (Object.IsNull(co.m_Owner)) { co.m_Done = true; continue; }
				if (Ready(co, endOfFrame)) Advance(co);
			}
			s_Purge = true;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in s_Coroutines)
				if (!co.m_Done && ReferenceEquals(co.m_Owner, mb) && match(co)) { co.m_Done = true; s_Purge = true; }
		}

		// ---------------- Invoke ----------------
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			if (Object.IsNull(mb) || name == null) return;
			s_Invokes.Add(new Invocation { mb = mb, name = name, time = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (Invocation i in s_Invokes) if (ReferenceEquals(i.mb, mb) && (name == null || i.name == name)) { i.done = true; s_Purge = true; }
		}
		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			foreach (Invocation i in s_Invokes) if (!i.done && ReferenceEquals(i.mb, mb) && (name == null || i.name == name)) return true;
			return false;
		}
		static void RunInvokes()
		{
			foreach (Invocation i in s_Invokes.ToArray())
			{
				if (i.done || i.time > Time.time) continue;
				if (Object.IsNull(i.mb)) { i.done = true; continue; }
				if (i.rate > 0f) i.time += i.rate; else i.done = true;
				Msg m = null;
				foreach (Msg x in Methods(i.mb.GetType(), i.name)) if (x.n == 0) m = x;
				if (m == null) { Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called."); continue; }
				Invoke(i.mb, m.m, null);
			}
			s_Purge = true;
		}

		// ---------------- Instantiate ----------------
		internal static Object Clone(Object original, Transform parent, bool worldStays, bool setPose, Vector3 pos, Quaternion rot)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component oc ? oc.m_GameObject : null);
			if (src == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (var p in map)
				if (p.Key is Component c && !(p.Key is Transform)) CopyFields(c, (Component)p.Value, map);
			Transform rt = root.m_Transform;
			if (setPose) { rt.m_LocalPosition = pos; rt.m_LocalRotation = rot; }
			else if (parent == null || worldStays) { rt.m_LocalPosition = src.m_Transform.position; rt.m_LocalRotation = src.m_Transform.rotation; rt.m_LocalScale = src.m_Transform.lossyScale; }
			if (parent != null) rt.SetParent(parent, worldStays);
			SetActive(root, src.m_ActiveSelf);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.m_ActiveSelf = parent == null ? false : src.m_ActiveSelf;
			go.tag = src.tag; go.layer = src.layer; go.isStatic = src.isStatic;
			Transform t = go.m_Transform, st = src.m_Transform;
			t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
			if (parent != null) { t.m_Parent = parent.m_Transform; parent.m_Transform.m_Children.Add(t); }
			map[src] = go; map[st] = t;
			foreach (Component sc in src.m_Components)
			{
				if (sc is Transform || sc.m_Destroyed) continue;
				Component c;
				try { c = (Component)Activator.CreateInstance(sc.GetType(), true); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); continue; }
				Attach(go, c);
				if (sc is Behaviour sb) ((Behaviour)c).m_Enabled = sb.m_Enabled;
				map[sc] = c;
			}
			foreach (Transform ch in st.m_Children) CloneTree(ch.m_GameObject, go, map);
			return go;
		}

		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// Copies what Unity serializes (public and [SerializeField] fields; all fields of the engine's own
		// components), pointing references to objects inside the original hierarchy at their clones.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					Type ft = f.FieldType;
					if (typeof(Delegate).IsAssignableFrom(ft) || typeof(IDictionary).IsAssignableFrom(ft)) continue;
					if (!engine)
					{
						// Compiler-made auto-property backing fields are copied whatever their
						// attributes. Unity serializes such a field only when it is marked [field:
						// SerializeField].
						bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false) || f.Name.EndsWith("k__BackingField");
						if (!serialized || ft.IsInterface || ft == typeof(object)) continue;
						if (ft.IsGenericType && ft.GetGenericTypeDefinition() != typeof(List<>)) continue;
					}
					f.SetValue(dst, Remap(f.GetValue(src), map, true));
				}
			}
		}
		static object Remap(object v, Dictionary<Object, Object> map, bool deep)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object r; return map.TryGetValue(o, out r) ? r : o; }
			Type t = v.GetType();
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				// Elements of a reference-type array are remapped with deep false, so elements of
				// a [Serializable] class stay shared between the original and the clone. Unity's
				// Instantiate gives the clone its own copy of each element.
				if (!t.GetElementType().IsValueType && t.GetElementType() != typeof(string))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map, false), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) l.Add(Remap(x, map, deep));
				return l;
			}
			if (deep && t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = s_MemberwiseClone.Invoke(v, null);   // its references into the original point at the clone too
				// MemberwiseClone also copies [NonSerialized] and private fields. Nested
				// [Serializable] objects are remapped with deep false, so they stay shared with
				// the original. Unity rebuilds a nested serializable object from its serialized
				// fields alone.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) f.SetValue(copy, Remap(f.GetValue(copy), map, false));
				return copy;
			}
			// Any other class instance comes back as the same reference, so the clone shares it
			// with the original. Unity does not serialize a class without [Serializable], so a
			// clone would keep the value from its own field initializer.
			return v;
		}

		// ---------------- helpers ----------------
		internal static string DecodeText(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0) return "";
			using (StreamReader r = new StreamReader(new MemoryStream(bytes), new UTF8Encoding(false), true)) return r.ReadToEnd();
		}

		// Image size from a PNG, JPEG or GIF header.
		internal static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 24) return false;
			if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19]; h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d[0] == 'G' && d[1] == 'I' && d[2] == 'F') { w = d[6] | (d[7] << 8); h = d[8] | (d[9] << 8); return true; }
			if (d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					int marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		// A valid, fully transparent PNG of the given size.
		internal static byte[] BlankPng(int w, int h)
		{
			w = Math.Max(1, w); h = Math.Max(1, h);
			MemoryStream raw = new MemoryStream();
			byte[] row = new byte[1 + w * 4];
			for (int y = 0; y < h; y++) raw.Write(row, 0, row.Length);
			MemoryStream z = new MemoryStream();
			using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] ihdr = new byte[13];
			ihdr[0] = (byte)(w >> 24); ihdr[1] = (byte)(w >> 16); ihdr[2] = (byte)(w >> 8); ihdr[3] = (byte)w;
			ihdr[4] = (byte)(h >> 24); ihdr[5] = (byte)(h >> 16); ihdr[6] = (byte)(h >> 8); ihdr[7] = (byte)h;
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length };
			byte[] td = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type).CopyTo(td, 0); data.CopyTo(td, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in td) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			crc ^= 0xFFFFFFFF;
			s.Write(len, 0, 4); s.Write(td, 0, td.Length);
			s.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
		}
	}
}
