// The start: does the engine's part for the scripts of src/ and no more. It reads commands, one a
// line ('#' starts a comment), and runs them against the engine stand-in, whose lines (logs,
// sounds, levels loaded, URLs, quitting, errors) show what happened. The commands are in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
	const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly Type[] components = typeof (Game).Assembly.GetTypes ().Concat (typeof (GameObject).Assembly.GetTypes ())
		.Where (t => typeof (Component).IsAssignableFrom (t)).ToArray ();
	readonly List<GameObject> made = new List<GameObject> ();
	readonly List<GameObject> fresh = new List<GameObject> ();
	readonly HashSet<(Component, string)> set = new HashSet<(Component, string)> ();

	static void Main ()
	{
		var host = new Host ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (Console.IsInputRedirected && line.Trim () != "") Console.WriteLine ("> " + line);
			host.Run (line);
		}
	}

	public void Run (string script)
	{
		foreach (var line in script.Split ('\n')) {
			var w = line.Split ('#')[0].Trim ().Split (' ', 2);
			if (w[0] == "") continue;
			var rest = w.Length > 1 ? w[1] : "";
			try {
				if (!new[] { "add", "prefab", "tag", "set" }.Contains (w[0])) SwitchOn ();
				Do (w[0], rest, rest.Split (' '));
			} catch (Exception x) {
				Console.WriteLine ("host: " + (x.InnerException ?? x).Message);
			}
		}
	}

	void Do (string command, string rest, string[] a)
	{
		switch (command) {
		case "add":
		case "prefab":
			var go = new GameObject (a[0]);
			if (command == "add") go.SetActive (false); else Engine.scene.Remove (go);
			foreach (var type in a.Skip (1)) go.AddComponent (components.First (t => t.Name == type));
			made.Add (go);
			fresh.Add (go);
			break;
		case "tag":
			Find (a[0]).tag = a[1];
			break;
		case "set":
			Set (a[0], rest.Substring (a[0].Length).Trim ());
			break;
		case "frame":
			for (int i = rest == "" ? 1 : int.Parse (rest); i > 0; i--) Engine.Frame ();
			break;
		case "send":
			object arg = a.Length < 3 ? null : int.TryParse (a[2], out var n) ? n : string.Join (" ", a.Skip (2));
			Find (a[0]).SendMessage (a[1], arg);
			break;
		case "key":
			Engine.keys.Add (Enum.Parse<KeyCode> (rest));
			break;
		case "gui":
			Engine.buttons.Add (rest);
			break;
		case "touch":
		case "leave":
			var other = Find (a[1]);
			var collider = other.GetComponent<Collider> () ?? other.AddComponent<Collider> ();
			Find (a[0]).SendMessage (command == "touch" ? "OnTriggerEnter" : "OnTriggerExit", collider, SendMessageOptions.DontRequireReceiver);
			break;
		case "show":
			go = Find (rest);
			Console.WriteLine (Line (go));
			foreach (var c in go.GetComponents<Component> ().Where (c => !(c is Transform))) {
				Console.WriteLine ("  " + c.GetType ().Name);
				foreach (var f in c.GetType ().GetFields (fields).Where (f => !f.DeclaringType.IsAssignableFrom (typeof (MonoBehaviour))))
					Console.WriteLine ("    " + f.Name + " = " + Show (f.GetValue (c)));
			}
			break;
		case "list":
			foreach (var g in Engine.scene) Console.WriteLine (Line (g));
			break;
		case "prefs":
			foreach (var p in PlayerPrefs.All) Console.WriteLine (System.Text.Json.JsonSerializer.Serialize (p.Key) + " = " + p.Value);
			break;
		default:
			throw new ArgumentException ("unknown command " + command);
		}
	}

	public GameObject Find (string name) =>
		Engine.scene.LastOrDefault (g => g.name == name) ?? made.LastOrDefault (g => g.name == name) ?? throw new ArgumentException ("no object " + name);

	/// <summary>NAME.TYPE.FIELD or NAME.TYPE.FIELD[i]; the name may hold dots itself.</summary>
	void Set (string path, string value)
	{
		var p = path.Split ('.');
		var c = Find (string.Join (".", p[..^2])).GetComponents<Component> ().First (x => x.GetType ().Name == p[^2]);
		var name = p[^1].Split ('[', ']');
		var f = c.GetType ().GetField (name[0], fields);
		if (name.Length == 1) {
			f.SetValue (c, Value (value, f.FieldType));
			set.Add ((c, f.Name));
			return;
		}
		int i = int.Parse (name[1]);
		var array = (Array) f.GetValue (c) ?? Array.CreateInstance (f.FieldType.GetElementType (), 0);
		if (array.Length <= i) {
			var grown = Array.CreateInstance (array.GetType ().GetElementType (), i + 1);
			array.CopyTo (grown, 0);
			array = grown;
		}
		array.SetValue (Value (value, array.GetType ().GetElementType ()), i);
		f.SetValue (c, array);
	}

	object Value (string text, Type type)
	{
		if (type == typeof (string)) return text;
		if (type.IsEnum) return Enum.Parse (type, text);
		if (type == typeof (Vector3)) {
			var n = text.Split (',').Select (x => float.Parse (x, CultureInfo.InvariantCulture)).ToArray ();
			return new Vector3 (n[0], n[1], n[2]);
		}
		if (type == typeof (GameObject)) return Find (text);
		if (typeof (Component).IsAssignableFrom (type)) return Find (text).GetComponents<Component> ().First (type.IsInstanceOfType);
		if (typeof (Object).IsAssignableFrom (type)) return Made (text, type);
		return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>Fills the reference fields that no set filled, then switches the new objects on (Awake, OnEnable).</summary>
	void SwitchOn ()
	{
		foreach (var go in fresh)
			foreach (var c in go.GetComponents<Component> ())
				foreach (var f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
					var type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
					var empty = f.GetValue (c) is Array array ? array.Length == 0 : f.GetValue (c) as Object == null;
					if (set.Contains ((c, f.Name)) || !empty) continue;
					if (!(type == typeof (GameObject) || typeof (Component).IsAssignableFrom (type) || type == typeof (AudioClip) || type == typeof (AnimationClip))) continue;
					var name = go.name + "." + f.Name;
					if (f.FieldType.IsArray) {
						var made = Array.CreateInstance (type, 20);
						for (int i = 0; i < 20; i++) made.SetValue (Made (name + "[" + i + "]", type), i);
						f.SetValue (c, made);
					} else {
						f.SetValue (c, typeof (Component).IsAssignableFrom (type) ? go.GetComponents<Component> ().FirstOrDefault (type.IsInstanceOfType) ?? Made (name, type) : Made (name, type));
					}
				}
		foreach (var go in fresh) if (Engine.scene.Contains (go)) go.SetActive (true);
		fresh.Clear ();
	}

	static object Made (string name, Type type)
	{
		if (type == typeof (GameObject)) return new GameObject (name);
		if (typeof (Component).IsAssignableFrom (type)) {
			var go = new GameObject (name);
			return type == typeof (Transform) ? go.transform : go.AddComponent (type);
		}
		var o = (Object) Activator.CreateInstance (type);
		o.name = name;
		return o;
	}

	static string Line (GameObject go) => go.name + (go.activeSelf ? " active" : " inactive") + " tag " + go.tag + " at " + go.transform.position;

	static string Show (object value) => value switch {
		null => "null",
		Array a => "[" + string.Join (", ", a.Cast<object> ().Select (Show)) + "]",
		Component c => c.gameObject.name + (c.gameObject.activeSelf ? " (active)" : " (inactive)"),
		GameObject g => g.name + (g.activeSelf ? " (active)" : " (inactive)"),
		Object o => o.name,
		_ => Convert.ToString (value, CultureInfo.InvariantCulture),
	};
}
