// Unity's part that no stand-in plays: registers the scenes and prefabs built in code, starts the
// game at LoadingScene and carries out the typed commands of a player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameHost
{
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// A new world: scenes and prefabs registered, LoadingScene opened and left to reach the menu
	/// (or another scene opened, as the editor plays the scene it has open).
	/// </summary>
	public static void Start (string scene = "LoadingScene", float seconds = 2f)
	{
		Engine.Reset ();
		Scenes.Register ();
		SceneManager.LoadScene (scene);
		Engine.Run (seconds);
	}

	public static string Exec (string line)
	{
		string[] p = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
			return "";
		try {
			switch (p [0]) {
			case "tap":
				return Tap (Need (p, 1));
			case "set":
				return Set (Need (p, 1), string.Join (" ", p.Skip (2)));
			case "drag":
				return Drag (Need (p, 1), float.Parse (p [2], inv), float.Parse (p [3], inv));
			case "key":
				return Key (string.Join (" ", p.Skip (1)));
			case "axis":
				return Axis (string.Join (" ", p.Skip (1).Take (p.Length - 2)), float.Parse (p [p.Length - 1], inv));
			case "field":
				return Field (Need (p, 1), p [2], string.Join (" ", p.Skip (3)));
			case "run":
				Engine.Run (float.Parse (p [1], inv));
				return "";
			case "show":
				return Show (p.Length > 1 ? Need (p, 1) : null);
			default:
				return "unknown command: " + p [0] + "\n";
			}
		} catch (Exception e) when (!(e is HostException)) {
			return "error: " + e.GetType ().Name + ": " + e.Message + "\n";
		} catch (HostException e) {
			return e.Message + "\n";
		}
	}

	class HostException : Exception
	{
		public HostException (string m) : base (m)
		{
		}
	}

	static GameObject Need (string[] p, int i)
	{
		if (p.Length <= i)
			throw new HostException ("a path is needed");
		GameObject go = Find (p [i]);
		if (go == null)
			throw new HostException ("not on screen: " + p [i]);
		return go;
	}

	/// <summary>
	/// An active object by its path from the root, or by the end of that path; "PATH#N" is the N-th
	/// (from 0) of several objects that share that path, in the order they were made.
	/// </summary>
	public static GameObject Find (string path)
	{
		int index = 0, hash = path.LastIndexOf ('#');
		if (hash >= 0) {
			index = int.Parse (path.Substring (hash + 1), inv);
			path = path.Substring (0, hash);
		}
		path = path.Trim ('/');
		List<GameObject> exact = new List<GameObject> (), ending = new List<GameObject> ();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform> ()) {
			string full = PathOf (t);
			if (full == path)
				exact.Add (t.gameObject);
			else if (full.EndsWith ("/" + path))
				ending.Add (t.gameObject);
		}
		List<GameObject> found = exact.Count > 0 ? exact : ending;
		return index < found.Count ? found [index] : null;
	}

	public static string PathOf (Transform t)
	{
		return t.parent == null ? t.name : PathOf (t.parent) + "/" + t.name;
	}

	static PointerEventData Pointer (GameObject go, Vector2 offset)
	{
		var data = new PointerEventData (null);
		data.position = new Vector2 (go.transform.position.x, go.transform.position.y) + offset;
		return data;
	}

	public static string Tap (GameObject go)
	{
		Button button = go.GetComponent<Button> ();
		Toggle toggle = go.GetComponent<Toggle> ();
		EventTrigger trigger = go.GetComponent<EventTrigger> ();
		if (button == null && toggle == null && trigger == null)
			return "nothing to tap on " + go.name + "\n";
		if (trigger != null) {
			trigger.Raise (EventTriggerType.PointerDown, Pointer (go, Vector2.zero));
			Engine.Step ();
			trigger.Raise (EventTriggerType.PointerUp, Pointer (go, Vector2.zero));
			trigger.Raise (EventTriggerType.PointerClick, Pointer (go, Vector2.zero));
		}
		if (toggle != null)
			toggle.isOn = !toggle.isOn;
		if (button != null && button.interactable)
			button.onClick.Invoke ();
		Engine.Step ();
		return "";
	}

	public static string Set (GameObject go, string value)
	{
		Slider slider = go.GetComponent<Slider> ();
		InputField field = go.GetComponent<InputField> ();
		Toggle toggle = go.GetComponent<Toggle> ();
		if (slider != null)
			slider.value = float.Parse (value, inv);
		else if (field != null)
			field.TypeText (value);
		else if (toggle != null)
			toggle.isOn = value == "on" || value == "true" || value == "1";
		else
			return "nothing to set on " + go.name + "\n";
		Engine.Step ();
		return "";
	}

	/// <summary>
	/// A drag on an event trigger (the joystick) holds it moved by X, Y; anywhere else it is a
	/// mouse drag of X, Y pixels from the screen's centre, over a third of a second.
	/// </summary>
	public static string Drag (GameObject go, float x, float y)
	{
		EventTrigger trigger = go.GetComponent<EventTrigger> ();
		if (trigger != null) {
			trigger.Raise (EventTriggerType.PointerDown, Pointer (go, Vector2.zero));
			trigger.Raise (EventTriggerType.Drag, Pointer (go, new Vector2 (x, y)));
			Engine.Step ();
			return "";
		}
		Vector3 centre = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		Input.mousePosition = centre;
		Input.SetMouseButton (0, true);
		Engine.Step ();
		for (int i = 1; i <= 10; i++) {
			Input.mousePosition = centre + new Vector3 (x, y, 0) * (i / 10f);
			Engine.Step ();
		}
		Input.SetMouseButton (0, false);
		Engine.Step ();
		return "";
	}

	public static string Key (string name)
	{
		KeyCode code;
		if (Enum.TryParse (name, true, out code)) {
			Input.PressKey (code);
			Engine.Step ();
		} else {
			Input.SetButton (name, true);
			Engine.Step ();
			Input.SetButton (name, false);
			Engine.Step ();
		}
		return "";
	}

	/// <summary>An input axis (a stick, the keys that feed it) held at VALUE, -1..1, until set again.</summary>
	public static string Axis (string name, float value)
	{
		Input.SetAxis (name, Mathf.Clamp (value, -1, 1));
		Engine.Step ();
		return "";
	}

	/// <summary>
	/// The editor's inspector: the game's component TYPE added to the object where it lacks it, and its
	/// public FIELD (or the enabled box) set to VALUE: a bool, a number or a text; for a field that holds
	/// an object, the object at the path VALUE (its Transform, its component, its renderer's material);
	/// for an array, such values separated by commas.
	/// </summary>
	public static string Field (GameObject go, string typeAndField, string value)
	{
		int dot = typeAndField.LastIndexOf ('.');
		Type type = dot > 0 ? typeof (TGAircraft).Assembly.GetType (typeAndField.Substring (0, dot)) : null;
		if (type == null || !typeof (Component).IsAssignableFrom (type))
			throw new HostException ("no component of the game: " + typeAndField);
		string name = typeAndField.Substring (dot + 1);
		FieldInfo field = type.GetField (name, BindingFlags.Public | BindingFlags.Instance);
		PropertyInfo property = field == null ? type.GetProperty (name, BindingFlags.Public | BindingFlags.Instance) : null;
		if (field == null && (property == null || !property.CanWrite))
			throw new HostException ("no public field: " + typeAndField);
		Component c = go.GetComponent (type) ?? go.AddComponent (type);
		Type kind = field != null ? field.FieldType : property.PropertyType;
		object v;
		if (kind.IsArray) {
			string[] items = value.Split (',');
			Array array = Array.CreateInstance (kind.GetElementType (), items.Length);
			for (int i = 0; i < items.Length; i++)
				array.SetValue (Value (kind.GetElementType (), items [i].Trim ()), i);
			v = array;
		} else {
			v = Value (kind, value);
		}
		if (field != null)
			field.SetValue (c, v);
		else
			property.SetValue (c, v);
		Engine.Step ();
		return "";
	}

	static object Value (Type kind, string value)
	{
		if (kind == typeof (string))
			return value;
		if (!typeof (UnityEngine.Object).IsAssignableFrom (kind))
			return Convert.ChangeType (value, kind, inv);
		GameObject at = Find (value);
		if (at == null)
			throw new HostException ("not on screen: " + value);
		if (kind == typeof (GameObject))
			return at;
		UnityEngine.Object found = kind == typeof (Material) ? at.GetComponent<Renderer> ()?.sharedMaterial : at.GetComponent (kind);
		if (found == null)
			throw new HostException ("no " + kind.Name + " on " + value);
		return found;
	}

	/// <summary>The screen: the active objects under PATH (all roots when none) with their texts, values and images.</summary>
	public static string Show (GameObject under)
	{
		var sb = new StringBuilder ();
		IEnumerable<Transform> roots = under != null ? new[] { under.transform } :
			UnityEngine.Object.FindObjectsOfType<Transform> ().Where (t => t.parent == null).OrderBy (t => t.name);
		foreach (Transform t in roots)
			Show (t, under != null ? PathOf (t) : t.name, 0, sb);
		return sb.ToString ();
	}

	static void Show (Transform t, string label, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		sb.Append (new string (' ', depth * 2)).Append (label);
		foreach (string s in Describe (t.gameObject))
			sb.Append ("  ").Append (s);
		sb.Append ('\n');
		foreach (Transform child in t)
			Show (child, child.name, depth + 1, sb);
	}

	static IEnumerable<string> Describe (GameObject go)
	{
		Text text = go.GetComponent<Text> ();
		if (text != null && text.enabled && !string.IsNullOrEmpty (text.text))
			yield return "\"" + text.text.Replace ("\n", "\\n") + "\"";
		UIBitmapFont font = go.GetComponent<UIBitmapFont> ();
		if (font != null && font.enabled && !string.IsNullOrEmpty (font.text))
			yield return "\"" + font.text.Replace ("\n", "\\n") + "\"";
		Slider slider = go.GetComponent<Slider> ();
		if (slider != null)
			yield return "value=" + slider.value.ToString ("0.##", inv);
		Toggle toggle = go.GetComponent<Toggle> ();
		if (toggle != null)
			yield return toggle.isOn ? "[on]" : "[off]";
		InputField field = go.GetComponent<InputField> ();
		if (field != null)
			yield return "field=\"" + field.text + "\"";
		Image image = go.GetComponent<Image> ();
		if (image != null && image.enabled)
			yield return "image" + (image.sprite != null ? "=" + image.sprite.name : "") + (image.fillAmount < 1 ? " fill=" + image.fillAmount.ToString ("0.##", inv) : "");
		if (go.GetComponent<Button> () != null)
			yield return "(button)";
		Camera cam = go.GetComponent<Camera> ();
		if (cam != null && cam.enabled)
			yield return "(camera)";
	}
}
