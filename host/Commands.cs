// The host's typed commands: each one plays a click, a key, a tilt or a wait, or prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	// Runs one command line and returns what it prints. Commands that act run one frame after, so
	// their effects show.
	public static string Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
			return "";
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(a[0].Length).Trim();
		try
		{
			string result;
			switch (a[0])
			{
				case "call": result = Call(a, rest); break;
				case "key":
					if (a.Length < 3 || (a[2] != "down" && a[2] != "up"))
						return "usage: key <KeyName> down|up";
					if (!TryKey(a[1], out KeyCode k))
						return "unknown key: " + a[1];
					EngineHost.SetKey(k, a[2] == "down");
					result = "";
					break;
				case "press":
					if (a.Length < 2)
						return "usage: press <KeyName> [seconds]";
					if (!TryKey(a[1], out KeyCode p))
						return "unknown key: " + a[1];
					EngineHost.SetKey(p, true);
					if (a.Length > 2)
						EngineHost.Run(Num(a[2]));
					else
						EngineHost.Frame();
					EngineHost.SetKey(p, false);
					result = "";
					break;
				case "tilt":
					if (a.Length < 2)
						return "usage: tilt <x> [y] [z]";
					EngineHost.Acceleration = new Vector3(Num(a[1]), a.Length > 2 ? Num(a[2]) : 0, a.Length > 3 ? Num(a[3]) : 0);
					result = "";
					break;
				case "wait":
					if (a.Length < 2)
						return "usage: wait <seconds>";
					EngineHost.Run(Num(a[1]));
					return "";
				case "show": return Show(a.Length > 1 && a[1] == "all");
				case "prefs":
					return string.Join("\n", EngineHost.AllPrefs().OrderBy(kv => kv.Key, StringComparer.Ordinal)
						.Select(kv => kv.Key + " = " + System.Convert.ToString(kv.Value, Inv)));
				case "click":
					if (rest.Length == 0)
						return "usage: click <caption>";
					EngineHost.ClickGUI(rest);
					result = "";
					break;
				case "type": result = TypeInto(a, rest); break;
				case "slide": return Slide(a);
				case "quit": return "";
				default: return "unknown command: " + a[0];
			}
			EngineHost.Frame();
			return result;
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			return "error: " + e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(at) ? "" : " (" + at + ")");
		}
	}

	static float Num(string s)
	{
		return float.Parse(s, Inv);
	}

	static bool TryKey(string name, out KeyCode k)
	{
		return Enum.TryParse(name, true, out k) && !int.TryParse(name, out _);
	}

	// Components of the given type on scene objects, those active in the hierarchy first.
	static List<Component> Find(System.Type t)
	{
		return EngineHost.SceneObjects()
			.SelectMany(go => go.GetComponents<Component>().Where(c => c != null && t.IsInstanceOfType(c)))
			.OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).ToList();
	}

	// call <Script>.<Method> [args...]: as a UI button calls a public method.
	static string Call(string[] a, string rest)
	{
		int dot = a.Length > 1 ? a[1].LastIndexOf('.') : -1;
		if (dot <= 0)
			return "usage: call <Script>.<Method> [args...]";
		string script = a[1].Substring(0, dot), name = a[1].Substring(dot + 1);
		string argLine = rest.Substring(a[1].Length).Trim();
		string[] args = a.Skip(2).ToArray();
		System.Type t = typeof(MenuManager).Assembly.GetType(script);
		if (t == null)
			return "no script named " + script + " in scene";
		BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		MethodInfo[] named = t.GetMethods(all).Where(m => m.Name == name).OrderBy(m => m.IsPublic ? 0 : 1).ToArray();
		if (named.Length == 0)
			return script + " has no method " + name;
		MethodInfo mi = null;
		object[] values = null;
		string why = script + "." + name + " takes " + named[0].GetParameters().Length + " arguments";
		foreach (MethodInfo m in named)
		{
			ParameterInfo[] ps = m.GetParameters();
			bool wholeLine = ps.Length == 1 && ps[0].ParameterType == typeof(string);
			if (!wholeLine && (ps.Length < args.Length || ps.Skip(args.Length).Any(p => !p.IsOptional)))
				continue;
			try
			{
				values = ps.Select((p, i) => wholeLine ? argLine : i < args.Length ? Arg(args[i], p.ParameterType) : p.DefaultValue).ToArray();
				mi = m;
				break;
			}
			catch (ArgumentException e)
			{
				why = e.Message;
			}
		}
		if (mi == null)
			return why;
		string note = "";
		object target = null;
		if (!mi.IsStatic)
		{
			Component c = Find(t).FirstOrDefault();
			if (c == null)
				return "no script named " + script + " in scene";
			if (!c.gameObject.activeInHierarchy)
				note = "(" + script + " is on inactive object " + c.gameObject.name + ")\n";
			target = c;
		}
		object r = mi.Invoke(target, values);
		return note + (mi.ReturnType == typeof(void) ? "" : System.Convert.ToString(r, Inv) ?? "null");
	}

	static object Arg(string s, System.Type t)
	{
		object v = null;
		if (t == typeof(string)) v = s;
		else if (t == typeof(int) && int.TryParse(s, NumberStyles.Integer, Inv, out int i)) v = i;
		else if (t == typeof(float) && float.TryParse(s, NumberStyles.Float, Inv, out float f)) v = f;
		else if (t == typeof(double) && double.TryParse(s, NumberStyles.Float, Inv, out double d)) v = d;
		else if (t == typeof(long) && long.TryParse(s, NumberStyles.Integer, Inv, out long l)) v = l;
		else if (t == typeof(bool) && bool.TryParse(s, out bool b)) v = b;
		else if (t.IsEnum && Enum.TryParse(t, s, true, out object e)) v = e;
		if (v == null)
			throw new ArgumentException("cannot pass '" + s + "' as " + t.Name);
		return v;
	}

	// type <ObjectName> <text>: the InputField on that object gets the text.
	static string TypeInto(string[] a, string rest)
	{
		if (a.Length < 2)
			return "usage: type <ObjectName> <text>";
		InputField f = Find(typeof(InputField)).Cast<InputField>().FirstOrDefault(i => i.gameObject.name == a[1]);
		if (f == null)
			return "no input field on an object named " + a[1];
		f.text = rest.Substring(a[1].Length).Trim();
		return "";
	}

	// slide <ObjectName> <value>: the Slider on that object is dragged to the value (kept within its min and
	// max). No frame runs after it, so the press that follows reads the value, as a touch on the handle does.
	static string Slide(string[] a)
	{
		if (a.Length < 3)
			return "usage: slide <ObjectName> <value>";
		Slider s = Find(typeof(Slider)).Cast<Slider>().FirstOrDefault(i => i.gameObject.name == a[1]);
		if (s == null)
			return "no slider on an object named " + a[1];
		s.value = Num(a[2]);
		return "";
	}

	// Hidden the way the scenes hide things: inactive, scaled to zero, moved far off screen, a disabled canvas or faded out.
	static bool Visible(GameObject go, bool all)
	{
		if (!go.activeInHierarchy)
			return false;
		if (all)
			return true;
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0 || Math.Abs(t.localPosition.x) >= 1400 || Math.Abs(t.localPosition.y) >= 1400
				|| t.GetComponent<Canvas>() != null && !t.GetComponent<Canvas>().enabled)
				return false;
		return true;
	}

	// show [all]: the scene name and every visible text, fill and slider, the music playing (the looped sounds;
	// the effects have no clip to end), then the GUI labels of the last frame.
	static string Show(bool all)
	{
		StringBuilder sb = new StringBuilder("scene: " + EngineHost.CurrentScene);
		foreach (GameObject go in EngineHost.SceneObjects().ToList())
		{
			if (!Visible(go, all))
				continue;
			Text t = go.GetComponent<Text>();
			if (t != null && !string.IsNullOrEmpty(t.text) && (all || t.color.a > 0))
				Line(sb, go.name, t.text);
			GUIText g = go.GetComponent<GUIText>();
			if (g != null && !string.IsNullOrEmpty(g.text))
				Line(sb, go.name, g.text);
			TextMesh m = go.GetComponent<TextMesh>();
			if (m != null && !string.IsNullOrEmpty(m.text))
				Line(sb, go.name, m.text);
			Image i = go.GetComponent<Image>();
			if (i != null && i.fillAmount < 1 && i.fillAmount > 0 && (all || i.color.a > 0))
				Line(sb, go.name, "fill " + i.fillAmount.ToString("0.00", Inv));
			Slider s = go.GetComponent<Slider>();
			if (s != null)
				Line(sb, go.name, "slider " + s.value.ToString("0.00", Inv));
			Button b = go.GetComponent<Button>();
			if (b != null && !b.interactable)
				Line(sb, go.name, "not interactable");
			InputField f = go.GetComponent<InputField>();
			if (f != null)
				Line(sb, go.name, "input \"" + f.text + "\"");
			AudioSource au = go.GetComponent<AudioSource>();
			if (au != null && au.loop && au.isPlaying)
				Line(sb, go.name, "playing, volume " + au.volume.ToString("0.00", Inv));
		}
		foreach (string label in EngineHost.GUILabels)
			Line(sb, "gui", label);
		return sb.ToString();
	}

	static void Line(StringBuilder sb, string name, string text)
	{
		sb.Append('\n').Append(name).Append(": ").Append(text.Replace("\n", " / "));
	}
}
