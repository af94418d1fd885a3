using UnityEngine;

/// <summary>
/// Label drawn with a bitmap font: the string it shows and its tint.
/// </summary>
public class UIBitmapFont : MonoBehaviour {

	public string text = string.Empty;

	public Color color = Color.white;
}
