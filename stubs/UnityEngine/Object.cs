// Stand-in for the Unity engine: UnityEngine.Object (null once destroyed, implicit bool, Destroy/Instantiate/Find)
// and the asset types, which are blank placeholders here (no art is loaded).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		internal int m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() { return m_InstanceID; }
		public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}
		public override int GetHashCode() { return m_InstanceID; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		/// <summary>
		/// This stub ignores allowDestroyingAssets, while Unity refuses to destroy an asset unless
		/// it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { Engine.DontDestroyOnLoad(target); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, null, true, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Engine.Clone(original, parent, true, true, position, rotation); }
		public static Object Instantiate(Object original, Transform parent) { return Engine.Clone(original, parent, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Engine.Clone(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static Object FindObjectOfType(Type type) { Object[] all = Engine.FindObjects(type, true); return all.Length > 0 ? all[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjects(type, false); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

		internal Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
			o.m_Destroyed = false;
			return o;
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];
		public TextAsset() { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes ?? new byte[0]; }
		public byte[] bytes { get { return m_Bytes; } }
		public string text { get { return Engine.DecodeText(m_Bytes); } }
		public override string ToString() { return text; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// These are fixed values here, where Unity reports the clip's real length, sample count,
		/// channel count and frequency.
		/// </summary>
		public float length { get { return 0f; } }
		public int samples { get { return 0; } }
		public int channels { get { return 1; } }
		public int frequency { get { return 44100; } }
		public bool LoadAudioData() { return true; }
		public bool UnloadAudioData() { return true; }
	}

	public class Texture : Object
	{
		internal int m_Width = 8, m_Height = 8;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
		public float mipMapBias { get; set; }
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; private set; }
		public bool mipmap { get; private set; }
		public Texture2D() : this(8, 8) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { m_Width = width; m_Height = height; this.format = format; this.mipmap = mipmap; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }

		// Reads the size from a PNG/JPEG/GIF header; the pixels themselves are not kept.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!Engine.ImageSize(data, out w, out h)) { m_Width = 8; m_Height = 8; return false; }
			m_Width = w; m_Height = h;
			return true;
		}
		public bool LoadImage(byte[] data, bool markNonReadable) { return LoadImage(data); }
		/// <summary>
		/// Both encoders return a blank PNG of the current size in this stub, while Unity encodes
		/// the texture's pixels, and as JPEG for EncodeToJPG.
		/// </summary>
		public byte[] EncodeToPNG() { return Engine.BlankPng(m_Width, m_Height); }
		public byte[] EncodeToJPG() { return Engine.BlankPng(m_Width, m_Height); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { m_Width = width; m_Height = height; return true; }
		/// <summary>
		/// This stub drops pixel writes, and its reads give clear or all-zero colors, unlike Unity,
		/// which stores the pixels and returns them.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public Color GetPixel(int x, int y) { return Color.clear; }
		public void SetPixels(Color[] colors) { }
		public Color[] GetPixels() { return new Color[m_Width * m_Height]; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		/// <summary>
		/// Each call builds a new 4x4 texture with no real pixels, while Unity gives a texture that
		/// is actually white or black.
		/// </summary>
		public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }
		public static Texture2D blackTexture { get { return new Texture2D(4, 4); } }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// This stub always returns a new shader, even for an unknown name, while Unity returns
		/// null when no such shader exists.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name ?? ""; return s; }
		public static int PropertyToID(string name) { return (name ?? "").GetHashCode(); }
	}

	public class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Color color { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; }
		public int renderQueue { get; set; }
		public Material(Shader shader) { this.shader = shader; color = Color.white; mainTextureScale = Vector2.one; if (shader != null) name = shader.name; }
		public Material(Material source)
		{
			if (source != null) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; renderQueue = source.renderQueue; name = source.name; m_Props = new Dictionary<string, object>(source.m_Props); }
		}
		/// <summary>
		/// This is always true here, where Unity answers from the material's shader.
		/// </summary>
		public bool HasProperty(string name) { return true; }
		public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; else m_Props[name] = value; }
		public Texture GetTexture(string name) { object v; return name == "_MainTex" ? mainTexture : m_Props.TryGetValue(name, out v) ? v as Texture : null; }
		public void SetColor(string name, Color value) { if (name == "_Color") color = value; else m_Props[name] = value; }
		public Color GetColor(string name) { object v; return name == "_Color" ? color : m_Props.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public float GetFloat(string name) { object v; return m_Props.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetInt(string name, int value) { m_Props[name] = (float)value; }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
	}

	public class Font : Object
	{
		public Material material { get; set; }
		public bool dynamic { get { return true; } }
		public Font() { }
		public Font(string name) { this.name = name ?? ""; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Rect rect { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		public int subMeshCount { get; set; } = 1;
		public Bounds bounds { get; set; }
		public int vertexCount { get { return vertices == null ? 0 : vertices.Length; } }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
		public void Clear(bool keepVertexLayout) { Clear(); }
		public void SetTriangles(int[] tris, int submesh) { triangles = tris; }
		/// <summary>
		/// The body is empty here, so bounds keep their old value, while Unity recomputes them from
		/// the vertices.
		/// </summary>
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
		public void MarkDynamic() { }
	}

	public class RuntimeAnimatorController : Object { }

	// Asset bundles: their objects are what the host registered with Engine.RegisterPrefab (matched on path or last
	// path segment); art types come back as blank placeholders.
	public class AssetBundle : Object
	{
		public Object mainAsset { get { return Engine.FindPrefab(name); } }
		public bool Contains(string name) { return Engine.FindPrefab(name) != null; }
		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		public Object LoadAsset(string name, Type type) { return Resources.LoadFromRegistry(name, type ?? typeof(Object), false); }
		public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
		public Object Load(string name) { return LoadAsset(name); }
		public Object Load(string name, Type type) { return LoadAsset(name, type); }
		public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest { asset = LoadAsset(name, type) }; }
		public void Unload(bool unloadAllLoadedObjects) { }
		/// <summary>
		/// This stub reads no file and never returns null, unlike Unity, which returns null when
		/// the bundle cannot be loaded.
		/// </summary>
		public static AssetBundle LoadFromFile(string path) { AssetBundle b = new AssetBundle(); b.name = Path.GetFileNameWithoutExtension(path ?? ""); return b; }
		public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle(); }
	}
}
