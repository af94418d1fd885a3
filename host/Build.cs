// The host's compact helpers: a path of objects made on demand, a component added there, a
// button wired by name as Unity's scene files wire them, a blank placeholder sprite.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>The object at "A/B/C" under root (a new scene root when root is null), made where missing.</summary>
	public static GameObject Path (GameObject root, string path)
	{
		GameObject current = root;
		foreach (string name in path.Split ('/')) {
			Transform found = current == null ? null : current.transform.Find (name);
			if (found == null) {
				GameObject made = new GameObject (name);
				if (current != null)
					made.transform.SetParent (current.transform, false);
				current = made;
			} else {
				current = found.gameObject;
			}
		}
		return current;
	}

	public static T Add<T> (GameObject root, string path) where T : Component
	{
		GameObject go = path == null ? root : Path (root, path);
		T c = go.GetComponent<T> ();
		return c != null ? c : go.AddComponent<T> ();
	}

	public static RectTransform Rect (GameObject root, string path)
	{
		return Add<RectTransform> (root, path);
	}

	/// <summary>A button whose onClick calls target's public method, kept across Instantiate.</summary>
	public static Button Button (GameObject root, string path, Object target, string method, object argument = null)
	{
		Button b = Add<Button> (root, path);
		Add<Image> (b.gameObject, null);
		if (target != null)
			b.onClick.AddPersistentListener (target, method, argument);
		return b;
	}

	public static Text Text (GameObject root, string path, string text = "")
	{
		Text t = Add<Text> (root, path);
		t.text = text;
		return t;
	}

	public static Image Image (GameObject root, string path, string sprite = null)
	{
		Image i = Add<Image> (root, path);
		if (sprite != null)
			i.sprite = Sprite (sprite);
		return i;
	}

	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite> ();

	/// <summary>Missing art: a blank placeholder sprite that carries the asset's name.</summary>
	public static Sprite Sprite (string name)
	{
		Sprite s;
		if (!sprites.TryGetValue (name, out s) || s == null) {
			s = UnityEngine.Sprite.Create (new Texture2D (4, 4), new UnityEngine.Rect (0, 0, 4, 4), new Vector2 (0.5f, 0.5f));
			s.name = name;
			sprites [name] = s;
		}
		return s;
	}
}
