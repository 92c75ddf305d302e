// The console player: it does Unity's part. It opens "Splash", runs the frames, and turns one typed
// command a line into the taps, keys and contacts a player would make.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	const float Frame = 0.02f;
	const string Commands = "wait SECONDS, press Type.Method, click NAME, key NAME down|up, axis Horizontal|Vertical VALUE, move NAME X Y Z, enter A B, leave A B, hit A B, load SCENE, platform NAME, show, inspect NAME, quit";

	public static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;)
			if (!Run(line)) break;
	}

	/// <summary>A fresh run from the first scene.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load("Splash");
	}

	static void Say(string line) { Engine.Print(line); }

	static bool Number(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static GameObject Named(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null) Say("no active object named '" + name + "'");
		return o;
	}

	/// <summary>Carries out one command line; false at quit.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = w.Length > 1 ? string.Join(" ", w.Skip(1)) : "";
		float a, b, c;
		GameObject o;
		if (w.Length == 0) return true;
		switch (w[0])
		{
			case "quit":
				return false;
			case "wait":
				if (w.Length == 2 && Number(w[1], out a) && a >= 0)
					for (int i = (int)Math.Round(a / Frame); i > 0; i--) Engine.Step(Frame);
				else Say("usage: wait SECONDS");
				break;
			case "press":
				Press(rest);
				break;
			case "click":
				if ((o = Named(rest)) == null) break;
				Engine.MousePosition = o.transform.position;
				Engine.MouseUp = true;
				Engine.Step(Frame);
				Engine.MouseUp = false;
				break;
			case "key":
				if (w.Length == 3 && w[2] == "down") Engine.Keys.Add(w[1].ToLowerInvariant());
				else if (w.Length == 3 && w[2] == "up") Engine.Keys.Remove(w[1].ToLowerInvariant());
				else Say("usage: key NAME down|up");
				break;
			case "axis":
				if (w.Length == 3 && (w[1] == "Horizontal" || w[1] == "Vertical") && Number(w[2], out a)) Engine.Axes[w[1]] = a;
				else Say("usage: axis Horizontal|Vertical VALUE");
				break;
			case "move":
				if (w.Length < 5 || !Number(w[w.Length - 3], out a) || !Number(w[w.Length - 2], out b) || !Number(w[w.Length - 1], out c)) Say("usage: move NAME X Y Z");
				else if ((o = Named(string.Join(" ", w.Skip(1).Take(w.Length - 4)))) != null) o.transform.position = new Vector3(a, b, c);
				break;
			case "enter":
			case "leave":
			case "hit":
				if (w.Length == 3) Contact(w[0], w[1], w[2]);
				else Say("usage: " + w[0] + " A B");
				break;
			case "load":
				Engine.Load(rest);
				break;
			case "platform":
				RuntimePlatform p;
				if (Enum.TryParse(rest, out p) && Enum.IsDefined(p)) Application.platform = p;
				else Say("platforms: " + string.Join(", ", Enum.GetNames<RuntimePlatform>()));
				break;
			case "show":
				Show();
				break;
			case "inspect":
				if ((o = Named(rest)) != null) Inspect(o);
				break;
			default:
				Say("unknown command '" + w[0] + "'; commands: " + Commands);
				break;
		}
		return true;
	}

	// A UI button: the public method on the active object that has that script.
	static void Press(string target)
	{
		int dot = target.LastIndexOf('.');
		string type = dot > 0 ? target.Substring(0, dot) : target, method = dot > 0 ? target.Substring(dot + 1) : "";
		MonoBehaviour script = Engine.Objects.Where(x => x.activeInHierarchy)
			.Select(x => x.GetComponent(type) as MonoBehaviour).FirstOrDefault(x => x != null);
		if (script == null) { Say("no active object has a script '" + type + "'"); return; }
		MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (m == null) { Say(type + " has no public method '" + method + "'"); return; }
		Engine.Call(script, method, null);
		Engine.EndFrame();
	}

	// Trigger or collision contact, reported to every script of both objects.
	static void Contact(string kind, string first, string second)
	{
		GameObject a = Named(first), b = Named(second);
		if (a == null || b == null) return;
		if (a.GetComponent<Collider>() == null || b.GetComponent<Collider>() == null) { Say("both need a collider"); return; }
		string message = kind == "enter" ? "OnTriggerEnter" : kind == "leave" ? "OnTriggerExit" : "OnCollisionEnter";
		a.SendMessage(message, kind == "hit" ? (object)new Collision(b) : b.GetComponent<Collider>());
		b.SendMessage(message, kind == "hit" ? (object)new Collision(a) : a.GetComponent<Collider>());
		Engine.EndFrame();
	}

	static void Show()
	{
		Say("scene: " + Engine.Scene + " (time scale " + Time.timeScale + ", volume " + AudioListener.volume + ")");
		foreach (GameObject o in Engine.Objects.Where(x => x.transform.parent == null)) Tree(o, "  ");
		Say("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}

	static void Tree(GameObject o, string indent)
	{
		if (!o.activeSelf) return;
		string line = indent + o.name;
		Text text = o.GetComponent<Text>();
		TextMesh mesh = o.GetComponent<TextMesh>();
		Image image = o.GetComponent<Image>();
		Button button = o.GetComponent<Button>();
		if (text != null) line += text.enabled ? " \"" + text.text + "\"" : " (text hidden)";
		if (mesh != null) line += " \"" + mesh.text + "\"";
		if (image != null) line += image.enabled ? " alpha " + image.color.a : " (image hidden)";
		if (button != null && !button.enabled) line += " (button off)";
		Say(line);
		for (int i = 0; i < o.transform.childCount; i++) Tree(o.transform.GetChild(i).gameObject, indent + "  ");
	}

	static void Inspect(GameObject o)
	{
		Say(o.name + " at " + o.transform.position + ", angles " + o.transform.eulerAngles + ", scale " + o.transform.localScale + ", tag " + o.tag);
		foreach (Component c in Engine.ComponentsOf(o))
			Say("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Select(f => f.Name + "=" + Value(f.GetValue(c)))));
	}

	static string Value(object v)
	{
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
		if (v is IEnumerable && !(v is string)) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Value)) + "]";
		return v == null ? "none" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
