// Stand-in for the Unity engine: Time, Screen, Application, Input, Debug, Random, Handheld, the Android bridge
// (does nothing here), attributes, enums and the engine's own components (they keep their state, nothing is
// rendered or played). Also the namespaces UnityEngine.UI and UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		internal static float s_LevelLoadTime;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float timeSinceLevelLoad { get { return time - s_LevelLoadTime; } }
		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
		internal static void Advance(float dt, int frame)
		{
			unscaledDeltaTime = dt; unscaledTime += dt;
			// deltaTime is not capped by maximumDeltaTime as in Unity, so a host step of dt = 1
			// with timeScale 1 advances time by a full second.
			deltaTime = dt * timeScale; time += deltaTime;
			frameCount = frame;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }
		/// <summary>
		/// A fixed 96, whereas Unity reports the device's dpi, or 0 when it is unknown.
		/// </summary>
		public static float dpi { get { return 96f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
		/// <summary>
		/// Width and height change at once and are kept only when both are positive, while Unity
		/// applies a new resolution when the current frame ends; the overload below ignores its
		/// refresh rate.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { if (width > 0 && height > 0) { Screen.width = width; Screen.height = height; } fullScreen = fullscreen; }
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	public static class Application
	{
		static bool s_QuitSent;
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static string version { get { return "1.0"; } }
		public static string unityVersion { get { return "5.6.0f1"; } }
		public static string productName { get { return "Game"; } }
		public static string companyName { get { return ""; } }
		public static string identifier { get { return "com.example.game"; } }
		public static string bundleIdentifier { get { return identifier; } }
		public static string absoluteURL { get { return ""; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string dataPath { get { return Dir(Path.Combine(Engine.DataDir, "Game_Data")); } }
		public static string persistentDataPath { get { return Dir(Path.Combine(Engine.DataDir, "persistent")); } }
		public static string temporaryCachePath { get { return Dir(Path.Combine(Engine.DataDir, "cache")); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		static string Dir(string p) { Directory.CreateDirectory(p); return p; }
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
		public static void LoadLevel(string name) { Engine.LoadScene(name); }

		/// <summary>
		/// These three only print to the console; Unity opens the URL or calls into the hosting web
		/// page.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
		public static void ExternalCall(string functionName, params object[] args) { Console.WriteLine("[ExternalCall] " + functionName + "(" + string.Join(", ", args ?? new object[0]) + ")"); }
		public static void ExternalEval(string script) { Console.WriteLine("[ExternalEval] " + script); }
		public static void Quit()
		{
			// Only Engine.QuitRequested is set, and OnApplicationQuit is sent at once, on the
			// first call only, to active objects holding a MonoBehaviour, while Unity sends it to
			// all game objects just before quitting.
			Engine.QuitRequested = true;
			if (s_QuitSent) return;
			s_QuitSent = true;
			HashSet<GameObject> sent = new HashSet<GameObject>();
			foreach (MonoBehaviour mb in Engine.Behaviours())
				if (mb.gameObject.activeInHierarchy && sent.Add(mb.gameObject)) mb.gameObject.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
		}

		public static event LogCallback logMessageReceived;
		public static void RegisterLogCallback(LogCallback handler) { logMessageReceived += handler; }
		internal static void RaiseLog(string message, string stack, LogType type)
		{
			LogCallback h = logMessageReceived;
			if (h != null) try { h(message, stack, type); } catch (Exception) { }
		}
	}

	public static class Input
	{
		internal static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
		internal static Queue<Touch> s_Fingers = new Queue<Touch>();	// the host's touches, one a frame
		static Touch[] s_Touches = new Touch[0];
		/// <summary>
		/// Keys the host adds to s_Pending become the down set for one frame and the up set the
		/// next: a key added before frame 5 reads as down in frame 5 and up in frame 6.
		/// </summary>
		internal static void BeginFrame() { s_Up = s_Down; s_Down = s_Pending; s_Pending = new HashSet<KeyCode>(); s_Touches = s_Fingers.Count > 0 ? new[] { s_Fingers.Dequeue() } : new Touch[0]; }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		/// <summary>
		/// GetKey is true only in the frame a key went down, not while it is held as in Unity;
		/// anyKey below likewise equals anyKeyDown.
		/// </summary>
		public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetKeyDown(string name) { KeyCode k; return Enum.TryParse(name, true, out k) && GetKeyDown(k); }
		public static bool GetKey(string name) { KeyCode k; return Enum.TryParse(name, true, out k) && GetKey(k); }
		public static bool GetKeyUp(string name) { KeyCode k; return Enum.TryParse(name, true, out k) && GetKeyUp(k); }
		public static bool anyKey { get { return s_Down.Count > 0; } }
		public static bool anyKeyDown { get { return s_Down.Count > 0; } }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool GetButtonDown(string name) { return false; }
		public static bool GetButton(string name) { return false; }
		public static bool GetButtonUp(string name) { return false; }
		public static float GetAxis(string name) { return 0f; }
		public static float GetAxisRaw(string name) { return 0f; }
		public static Vector3 mousePosition { get; set; } = new Vector3(640f, 360f, 0f);
		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static bool multiTouchEnabled { get; set; }
		public static bool touchSupported { get { return false; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static string inputString { get { return ""; } }
		public static string compositionString { get { return ""; } }
		public static IMECompositionMode imeCompositionMode { get; set; }
		public static Vector2 compositionCursorPos { get; set; }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		public static bool developerConsoleVisible { get; set; }
		static void Write(LogType type, string prefix, object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Console.WriteLine(prefix + s);
			Application.RaiseLog(s, "", type);
		}
		public static void Log(object message) { Write(LogType.Log, "", message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, "[Warning] ", message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, "[Error] ", message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, "[Exception] ", exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "[Assert] ", "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, "[Assert] ", message); }
		/// <summary>
		/// Drawing and Break do nothing, where Unity draws in the Scene view or pauses the editor.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
		public static void Break() { }
	}

	public static class Random
	{
		static System.Random s_Rng = Create();
		/// <summary>
		/// Seeded from the GAME_SEED environment variable when it parses as an int, so runs can
		/// repeat; otherwise System.Random picks its own seed.
		/// </summary>
		static System.Random Create()
		{
			int seed;
			string env = Environment.GetEnvironmentVariable("GAME_SEED");
			return env != null && int.TryParse(env, out seed) ? new System.Random(seed) : new System.Random();
		}
		public static int Range(int min, int max) { return max <= min ? min : s_Rng.Next(min, max); }
		/// <summary>
		/// The result never reaches max, since NextDouble stays below 1, while Unity's float Range
		/// includes max; value below likewise stays under 1.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_Rng.NextDouble() * (max - min); }
		public static int RandomRange(int min, int max) { return Range(min, max); }
		public static float RandomRange(float min, float max) { return Range(min, max); }
		public static float value { get { return (float)s_Rng.NextDouble(); } }
		public static void InitState(int seed) { s_Rng = new System.Random(seed); }
		public static int seed { get { return 0; } set { InitState(value); } }
		public static Vector2 insideUnitCircle { get { float a = value * 2f * Mathf.PI, r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
		public static Vector3 onUnitSphere { get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f || v.sqrMagnitude < 1e-6f); return v.normalized; } }
		public static Vector3 insideUnitSphere { get { return onUnitSphere * Mathf.Pow(value, 1f / 3f); } }
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "headless-" + Environment.MachineName; } }
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int systemMemorySize { get { return 4096; } }
	}

	// No Android here: calls do nothing and return the default value.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public void Set<T>(string fieldName, T val) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void SetStatic<T>(string fieldName, T val) { }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}

	// ---------------- components kept as state ----------------
	public struct AnimatorStateInfo
	{
		internal string m_Name;
		public bool IsName(string name) { return name == m_Name || (m_Name != null && m_Name.EndsWith("." + name)); }
		/// <summary>
		/// normalizedTime is fixed at 1 and length at 0, so a state reads as finished at once,
		/// while Unity advances both as the state plays.
		/// </summary>
		public float normalizedTime { get { return 1f; } }
		public float length { get { return 0f; } }
		public int fullPathHash { get { return Animator.StringToHash(m_Name ?? ""); } }
		public int shortNameHash { get { return fullPathHash; } }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> m_Params = new Dictionary<string, object>();
		string m_State;
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public bool isInitialized { get { return true; } }
		public int layerCount { get { return 1; } }
		public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name ?? "") h = h * 31 + c; return h; } }
		/// <summary>
		/// States switch at once with no transition, and triggers stay set until ResetTrigger or
		/// Rebind, while Unity clears a trigger when a transition uses it.
		/// </summary>
		public void Play(string stateName) { m_State = stateName; }
		public void Play(string stateName, int layer) { m_State = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName; }
		/// <summary>
		/// The hash's decimal text becomes the state name, so IsName on the state info matches no
		/// state name after this call, unlike Unity.
		/// </summary>
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) { m_State = stateNameHash.ToString(); }
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity) { m_State = stateName; }
		public void SetTrigger(string name) { m_Params[name] = true; }
		public void ResetTrigger(string name) { m_Params.Remove(name); }
		public void SetBool(string name, bool value) { m_Params[name] = value; }
		public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool b && b; }
		public void SetInteger(string name, int value) { m_Params[name] = value; }
		public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_Name = m_State }; }
		public void Rebind() { m_Params.Clear(); m_State = null; }
		public void Update(float deltaTime) { }
	}


	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float spatialBlend { get; set; }
		public int priority { get; set; } = 128;
		public bool ignoreListenerVolume { get; set; }
		public float time { get; set; }
		/// <summary>
		/// Always false, and every play call does nothing, whereas in Unity isPlaying turns true
		/// after Play.
		/// </summary>
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void Play(ulong delay) { }
		public void PlayDelayed(float delay) { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { }
		public void Pause() { }
		public void UnPause() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public float aspect { get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; } }
		public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in allCameras) { if (c.CompareTag("MainCamera")) return c; if (first == null) first = c; }
				// With no enabled camera tagged MainCamera, the first enabled camera is returned;
				// Unity returns null then.
				return first;
			}
		}
		public static Camera current { get { return main; } }
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> l = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera))) { Camera c = (Camera)o; if (c.enabled) l.Add(c); }
				return l.ToArray();
			}
		}
		public static int allCamerasCount { get { return allCameras.Length; } }

		float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float hh = HalfHeight(p.z), hw = hh * aspect;
			return transform.TransformPoint(new Vector3((p.x * 2f - 1f) * hw, (p.y * 2f - 1f) * hh, p.z));
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 l = transform.InverseTransformPoint(w);
			float hh = HalfHeight(l.z), hw = hh * aspect;
			return new Vector3(hw == 0f ? 0.5f : (l.x / hw + 1f) * 0.5f, hh == 0f ? 0.5f : (l.y / hh + 1f) * 0.5f, l.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : near - transform.position;
			return new Ray(near, dir);
		}
		public Ray ViewportPointToRay(Vector3 p) { return ScreenPointToRay(ViewportToScreenPoint(p)); }
		public void Render() { }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// <summary>
		/// Only a BoxCollider gets a size, scaled but not rotated, and any other collider is a
		/// zero-size box at its transform, where Unity gives its world-space bounds.
		/// </summary>
		public Bounds bounds { get { BoxCollider b = this as BoxCollider; return b == null ? new Bounds(transform.position, Vector3.zero) : new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale)); } }
		/// <summary>
		/// Looks only on the collider's own object, while Unity also finds a Rigidbody on a parent.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
	}
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}

	public static class Physics
	{
		// Nothing is simulated: a ray hits the nearest enabled collider of an active object whose bounds it crosses.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			float d;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.IntersectRay(ray, out d) && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			return hitInfo.collider != null;
		}
		/// <summary>
		/// Always empty, unlike Raycast above and unlike Unity, which returns every hit.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
	}

	public class Renderer : Component
	{
		Material m_Material;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
		public Material material { get { if (m_Material == null) m_Material = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null); return m_Material; } set { m_Material = value; sharedMaterial = value; } }
		public Material[] sharedMaterials { get { return sharedMaterial != null ? new[] { sharedMaterial } : new Material[0]; } set { sharedMaterial = value != null && value.Length > 0 ? value[0] : null; } }
		public Material[] materials { get { return new[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool isVisible { get { return false; } }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
	public class ParticleSystemRenderer : Renderer { }
	public class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh sharedMesh { get; set; }
		/// <summary>
		/// Returns the shared mesh itself when one is set, where Unity hands back a copy of it on
		/// first access.
		/// </summary>
		public Mesh mesh { get { if (m_Mesh == null) m_Mesh = sharedMesh ?? new Mesh(); return m_Mesh; } set { m_Mesh = value; sharedMesh = value; } }
	}

	public class ParticleSystem : Component
	{
		bool m_Playing, m_Paused;
		public bool isPlaying { get { return m_Playing; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing && !m_Paused; } }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float duration { get { return 0f; } }
		public float playbackSpeed { get; set; } = 1f;
		public void Play() { m_Playing = true; m_Paused = false; }
		public void Play(bool withChildren) { Play(); if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Play(); }
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Stop(bool withChildren) { Stop(); if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Stop(); }
		public void Pause() { if (m_Playing) { m_Playing = false; m_Paused = true; } }
		public void Pause(bool withChildren) { Pause(); }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { }
		/// <summary>
		/// Follows the playing flag only, so a stopped system is dead at once, while Unity keeps it
		/// alive as long as particles remain.
		/// </summary>
		public bool IsAlive() { return m_Playing; }
		public bool IsAlive(bool withChildren) { return m_Playing; }
	}

	// ---------------- attributes ----------------
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class SelectionBaseAttribute : Attribute { }

	// ---------------- enums ----------------
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
	public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }
	public enum Space { World = 0, Self = 1 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum IMECompositionMode { Auto = 0, On = 1, Off = 2 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	[Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}
}

namespace UnityEngine.UI
{
	// uGUI is named by `using` only; no type of it is used.
	internal sealed class NamespaceStandIn { }
}

namespace UnityEngine.SceneManagement
{
	// Named by `using` only; scene changes go through Engine.LoadScene.
	internal sealed class NamespaceStandIn { }
}
