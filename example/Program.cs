// The host: points the web hosts and the game socket at this machine, builds the scenes (Start.cs),
// runs the frame loop at 60 fps until quit, presses the buttons and touches typed on standard input and prints
// the texts of the visible labels that changed (the renderer's stand-in).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
	// The frame rate that the game asks for (Application.targetFrameRate = 60 in ScreenMgr and LogoScene); S_Process
	// and MainHomeSocketProcess share GameSocket.timer and only take packets at this rate.
	public const int Fps = 60;
	const float Dt = 1f / Fps;

	public static void Main(string[] args)
	{
		Host.PointAtThisMachine();
		Start.RegisterScenes();
		Start.BuildBoot();
		Console.WriteLine("[host] type 'Component.Method [arg]' to press a button, 'Component.field = text' to fill an input, 'key Escape', 'tap <object>', 'drag <object> <object>', 'wait 2' or 'quit'");

		var lines = new ConcurrentQueue<string>();
		var reader = new Thread(() => { string l; while ((l = Console.In.ReadLine()) != null) lines.Enqueue(l); }) { IsBackground = true };
		reader.Start();

		var clock = Stopwatch.StartNew();
		int frame = 0, waitUntil = 0, tries = 0;
		while (!Engine.QuitRequested)
		{
			if (frame >= waitUntil && lines.TryPeek(out var line))
			{
				Host.Report();
				string r = Host.Press(line.Trim(), out int wait);
				if (r == "quit") break;
				if (r != null || ++tries > Fps * 30)       // an absent button is tried again for 30 s
				{
					lines.TryDequeue(out _);
					tries = 0;
					Console.WriteLine(r ?? "[host] no live active component for: " + line);
					waitUntil = frame + wait;
					Host.Report();
				}
			}
			Engine.Step(Dt);
			frame++;
			if (frame % 15 == 0) Host.Report();
			int sleep = (int)(frame * Dt * 1000 - clock.ElapsedMilliseconds);
			if (sleep > 0) Thread.Sleep(sleep);
		}
		Host.Report();
	}
}

public static class Host
{
	/// <summary>The web hosts (through the HTTP proxy setting) and the game socket point at the stand-in server here.</summary>
	public static void PointAtThisMachine()
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("http_proxy")))
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8080");
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_HOST")))
			Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
	}

	/// <summary>
	/// One typed line: "Component.Method [arg]" runs the handler on the live active component as NGUI's
	/// EventDelegate would; "Component.field = text" fills an input; "key Escape" presses a key; "tap a", "drag a b"
	/// touch objects; "wait 2" waits seconds; "quit".
	/// Returns what happened, or null while the component is not live.
	/// </summary>
	public static string Press(string line, out int waitFrames)
	{
		waitFrames = 0;
		if (line.Length == 0 || line.StartsWith("#")) return "";
		var parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = parts.Length > 1 ? parts[1].Trim() : null;
		if (parts[0] == "quit") return "quit";
		if (parts[0] == "wait")
		{
			waitFrames = (int)(float.Parse(arg ?? "1", System.Globalization.CultureInfo.InvariantCulture) * Program.Fps);
			return "[host] wait " + arg;
		}
		if (parts[0] == "key")
		{
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			return "[host] key " + arg;
		}
		if (parts[0] == "tap" || parts[0] == "drag") return Touch(parts[0] == "drag", arg.Split(' ', StringSplitOptions.RemoveEmptyEntries), out waitFrames);
		if (arg != null && (arg == "=" || arg.StartsWith("= "))) return Type(parts[0], arg.Substring(1).Trim());   // "=" alone empties it
		// "call Component.Method a b": a method of a component on a closed panel of the shown screen (as a
		// button elsewhere on it would call), with several arguments; its result is printed.
		bool call = parts[0] == "call" && arg != null;
		if (call) { parts = arg.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries); arg = parts.Length > 1 ? parts[1].Trim() : null; }
		string[] args = arg == null ? new string[0] : call ? arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new[] { arg };
		int dot = parts[0].LastIndexOf('.');
		if (dot < 0) return "[host] ? " + line;
		string comp = parts[0].Substring(0, dot), method = parts[0].Substring(dot + 1);
		// "PGItem#2.ClickToggle": the second live one (a row of a list); "UIButtonMessage#PPocket0/_card1/_sprCard.OnClick": the one on that object
		int nth = 1, hash = comp.IndexOf('#');
		string at = null;
		if (hash > 0) { at = comp.Substring(hash + 1); comp = comp.Substring(0, hash); if (int.TryParse(at, out nth)) at = null; else nth = 1; }
		var target = Engine.Behaviours().Where(b => b && b.GetType().Name == comp && (at == null || EndsAt(b.gameObject, at)) && (b.gameObject.activeInHierarchy && b.enabled
			|| call && b.transform.parent != null && b.transform.parent.gameObject.activeInHierarchy)).Skip(nth - 1).FirstOrDefault();
		if (target == null) return null;
		var mi = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(m => m.Name == method && (m.GetParameters().Length <= 1 || m.GetParameters().Length == args.Length))
			.OrderBy(m => m.GetParameters().Length == args.Length ? 0 : 1).FirstOrDefault();
		if (mi == null) return "[host] " + comp + " has no handler " + method;
		var ps = mi.GetParameters();
		object[] values;
		try { values = ps.Length == 0 ? null : ps.Length == 1 ? new[] { Convert(arg, ps[0].ParameterType) } : ps.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray(); }
		catch (Exception e) { return "[host] " + line + ": the argument can't be passed (" + e.Message + ")"; }
		var toggle = call ? null : Engine.Behaviours().OfType<UIToggle>().FirstOrDefault(t => t.gameObject.activeInHierarchy && t.onChange.Exists(d => d.target == target && d.methodName == method));
		if (toggle)                               // a tab of the scene: its click, which switches the group's previous tab off
			try { toggle.OnClick(); return "[host] pressed " + line; }
			catch (TargetInvocationException e) { return "[host] " + line + " threw " + e.InnerException; }
		UIToggle.current = Tab();                 // tab handlers read the toggle that turned on (NGUI's onChange)
		if (call)
			try { return "[host] called " + line + " -> " + mi.Invoke(target, values); }
			catch (TargetInvocationException e) { return "[host] " + line + " threw " + e.InnerException; }
			finally { UIToggle.current = null; }
		try { mi.Invoke(target, values); }
		catch (TargetInvocationException e) { return "[host] " + line + " threw " + e.InnerException; }
		finally { UIToggle.current = null; }
		return "[host] pressed " + line;
	}

	/// <summary>Whether the object's path ends with that one ("PPocket0/_card1/_sprCard").</summary>
	static bool EndsAt(GameObject go, string path) { return ("/" + Start.Path(go)).EndsWith("/" + path); }

	/// <summary>"tap MY_CARD/CARD_3" touches the object at the end of that path that a touch can hit (an enabled collider)
	/// and lifts; "drag MY_CARD/CARD_3 MY_CARD/CARD_8" presses the first, moves onto the second over ten frames, holds and lifts.</summary>
	static string Touch(bool drag, string[] names, out int waitFrames)
	{
		waitFrames = 0;
		var at = names.Select(n => UnityEngine.Object.FindObjectsOfType<Collider>().FirstOrDefault(c => c.enabled && EndsAt(c.gameObject, n))).ToArray();
		if (at.Length != (drag ? 2 : 1) || at.Any(c => c == null)) return null;
		Camera cam = UICamera.currentCamera;
		Vector2 from = cam.WorldToScreenPoint(at[0].transform.position), to = cam.WorldToScreenPoint(at[drag ? 1 : 0].transform.position);
		var frames = new List<Touch> { new Touch { position = from, phase = TouchPhase.Began } };
		for (int i = 1; drag && i <= 10; i++) frames.Add(new Touch { position = Vector2.Lerp(from, to, i / 10f), deltaPosition = (to - from) / 10f, phase = TouchPhase.Moved });
		frames.Add(new Touch { position = to, phase = TouchPhase.Stationary });
		frames.Add(new Touch { position = to, phase = TouchPhase.Ended });
		Engine.TouchScreen(frames.ToArray());
		waitFrames = frames.Count;
		return "[host] " + (drag ? "drag " : "tap ") + string.Join(" ", names) + " at " + from + (drag ? " to " + to : "");
	}

	static UIToggle tab;
	static UIToggle Tab()
	{
		if (tab) return tab;
		var go = new GameObject("pressed tab");
		go.SetActive(false);
		tab = go.AddComponent<UIToggle>();
		tab.value = true;
		return tab;
	}

	/// <summary>"LoginManager.I_ID = name" types text into the input field that a live component holds.</summary>
	static string Type(string target, string text)
	{
		int dot = target.LastIndexOf('.');
		if (dot < 0) return "[host] ? " + target;
		string comp = target.Substring(0, dot), field = target.Substring(dot + 1);
		var owner = Engine.Behaviours().FirstOrDefault(b => b && b.GetType().Name == comp && b.gameObject.activeInHierarchy);
		if (owner == null) return null;
		int at = field.IndexOf('[');                // "OptionManager.toggle[0] = false" sets a toggle of an array
		var f = owner.GetType().GetField(at < 0 ? field : field.Substring(0, at), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		object v = f?.GetValue(owner);
		if (at >= 0 && v is Array a) v = a.GetValue(int.Parse(field.Substring(at + 1).TrimEnd(']')));
		if (v is UIToggle toggle) { toggle.value = bool.Parse(text); return "[host] set " + target + " = " + toggle.value; }
		if (!(v is UIInput input)) return "[host] " + comp + " has no input field " + field;
		input.value = text;
		return "[host] typed into " + target;
	}

	static object Convert(string arg, Type t)
	{
		if (arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		if (t == typeof(string)) return arg;
		if (t.IsEnum) return Enum.Parse(t, arg, true);
		return System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
	}

	static readonly Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
	static readonly Dictionary<UILabel, string> texts = new Dictionary<UILabel, string>();
	static bool fullScreen;

	/// <summary>Prints the screens and panels switched on or off, and the texts of visible labels that changed.</summary>
	public static void Report()
	{
		if (Screen.fullScreen != fullScreen) Console.WriteLine("[window] full screen " + ((fullScreen = Screen.fullScreen) ? "on" : "off"));
		foreach (var kv in Start.Scene)
			Switched(kv.Value, kv.Key, true);
		foreach (var (go, path) in Start.Panels)
			Switched(go, path, false);
		foreach (var b in Engine.Behaviours())
		{
			if (!(b is UILabel label) || !label || !label.gameObject.activeInHierarchy) continue;
			string text = label.text ?? "";
			if (texts.TryGetValue(label, out var old) ? old == text : text.Length == 0) continue;
			texts[label] = text;
			Console.WriteLine("[label] " + Start.Path(label.gameObject) + ": " + text);
		}
	}

	static void Switched(GameObject go, string name, bool screen)
	{
		if (!go) return;
		bool now = go.activeSelf;
		bool seen = shown.TryGetValue(go, out bool was);
		if (seen && was == now) return;
		shown[go] = now;
		if (screen) { if (seen || now) Console.WriteLine("[screen] " + name + (now ? " shown" : " hidden")); }
		else if (seen && go.transform.parent != null && go.transform.parent.gameObject.activeInHierarchy)
			Console.WriteLine("[" + (now ? "show" : "hide") + "] " + name);
	}
}
