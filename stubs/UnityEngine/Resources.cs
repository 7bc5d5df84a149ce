// Stand-in for the Unity engine: Resources (text assets from the Resources folder beside the assembly, prefabs the
// host registered, blank placeholders for art) and PlayerPrefs (kept in a JSON file in Engine.DataDir).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance) { return LoadFromRegistry(path, systemTypeInstance ?? typeof(Object), true); }
		/// <summary>
		/// The asset is loaded at once and set on the request before it is returned, whereas
		/// Unity's LoadAsync completes the request over later frames.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		/// <summary>
		/// These two do nothing in this stub, unlike Unity, which frees assets no longer referenced
		/// or the given asset from memory.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		public static void UnloadAsset(Object assetToUnload) { }

		internal static Object LoadFromRegistry(string path, Type type, bool files)
		{
			if (string.IsNullOrEmpty(path)) return null;
			GameObject prefab = Engine.FindPrefab(path);
			if (prefab != null)
			{
				if (type.IsInstanceOfType(prefab)) return prefab;
				if (typeof(Component).IsAssignableFrom(type)) { Component c = prefab.GetComponent(type); if (c != null) return c; }
			}
			if (type == typeof(GameObject)) return null;
			string key = path + "|" + type.FullName;
			Object o;
			if (s_Cache.TryGetValue(key, out o) && !Object.IsNull(o)) return o;
			o = null;
			if (files && type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null) o = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
			}
			// A path with no prefab or file gets a blank placeholder here, where Unity's
			// Resources.Load returns null for an asset it cannot find; only GameObject loads,
			// abstract types and untyped or texture paths under prefabs/ still give null.
			if (o == null) o = Placeholder(path, type);
			if (o != null) s_Cache[key] = o;
			return o;
		}

		// Blank art: a sound for paths under a "Sound" folder, a texture for other untyped paths; typed loads get an
		// empty object of that type (a component type comes on a GameObject of its own, outside the scene).
		static Object Placeholder(string path, Type type)
		{
			string name = Path.GetFileName(path);
			Object o = null;
			if (type == typeof(Object) || type == typeof(Texture))
			{
				string lower = path.Replace('\\', '/').ToLowerInvariant();
				if (lower.StartsWith("prefabs/")) return null;
				if (type == typeof(Object) && (lower.StartsWith("sound/") || lower.Contains("/sound/"))) o = new AudioClip();
				else o = new Texture2D(8, 8);
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract) return null;
				GameObject go = new GameObject(name);
				go.m_IsAsset = true;
				o = go.AddComponent(type);
			}
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
			{
				try { o = (Object)Activator.CreateInstance(type, true); } catch (Exception) { return null; }
			}
			if (o != null) o.name = name;
			return o;
		}

		// AppContext.BaseDirectory/Resources/<path>.<any extension>, path segments matched without regard to case.
		internal static string FindFile(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] parts = path.Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length - 1; i++)
			{
				if (!Directory.Exists(dir)) return null;
				string next = null;
				foreach (string d in Directory.GetDirectories(dir)) if (string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) { next = d; if (Path.GetFileName(d) == parts[i]) break; }
				if (next == null) return null;
				dir = next;
			}
			if (!Directory.Exists(dir) || parts.Length == 0) return null;
			string last = parts[parts.Length - 1], best = null;
			foreach (string f in Directory.GetFiles(dir))
			{
				string fn = Path.GetFileName(f);
				if (fn.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
				if (string.Equals(Path.GetFileNameWithoutExtension(fn), last, StringComparison.OrdinalIgnoreCase) || string.Equals(fn, last, StringComparison.OrdinalIgnoreCase))
				{
					if (best == null || Path.GetFileNameWithoutExtension(fn) == last) best = f;
				}
			}
			return best;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;
		static string s_File;

		static Dictionary<string, string> Values
		{
			get
			{
				string file = Path.Combine(Engine.DataDir, "PlayerPrefs.json");
				if (s_Values == null || s_File != file)
				{
					s_File = file;
					s_Values = new Dictionary<string, string>();
					try { if (File.Exists(file)) s_Values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) ?? new Dictionary<string, string>(); }
					catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + file + ": " + e.Message); }
				}
				return s_Values;
			}
		}
		// Stored as "i:<int>", "f:<float>" or "s:<string>".
		static void Set(string key, string value) { lock (typeof(PlayerPrefs)) { Values[key] = value; Save(); } }
		static string Get(string key, char kind)
		{
			lock (typeof(PlayerPrefs))
			{
				string v;
				return key != null && Values.TryGetValue(key, out v) && v.Length >= 2 && v[0] == kind ? v.Substring(2) : null;
			}
		}

		/// <summary>
		/// Each setter writes the whole JSON file at once through Save, while Unity writes
		/// PlayerPrefs to disk only on Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + (value ?? "")); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); int r; return v != null && int.TryParse(v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); float r; return v != null && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { lock (typeof(PlayerPrefs)) return key != null && Values.ContainsKey(key); }
		public static void DeleteKey(string key) { lock (typeof(PlayerPrefs)) { if (key != null && Values.Remove(key)) Save(); } }
		public static void DeleteAll() { lock (typeof(PlayerPrefs)) { Values.Clear(); Save(); } }
		public static void Save()
		{
			lock (typeof(PlayerPrefs))
			{
				try
				{
					string tmp = Path.Combine(Engine.DataDir, "PlayerPrefs.json.tmp");
					File.WriteAllText(tmp, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
					File.Move(tmp, Path.Combine(Engine.DataDir, "PlayerPrefs.json"), true);
				}
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not save: " + e.Message); }
			}
		}
	}
}
