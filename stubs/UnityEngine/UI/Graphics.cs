// Stand-in for UnityEngine.UI's graphics (Unity is not here): Graphic, Image, RawImage, Text hold what they would draw.
using System;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		Color m_Color = Color.white;
		[NonSerialized] bool fading;
		[NonSerialized] float fadeFrom, fadeTo, fadeDuration, fadeElapsed;
		[NonSerialized] bool fadeUnscaled;

		public Color color { get { return m_Color; } set { m_Color = value; } }

		// Fades the colour's alpha from its present value to alpha over duration seconds (at once when inactive).
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fading = false;
			if (duration <= 0f || !gameObject.activeInHierarchy)
			{
				SetAlpha(alpha);
				return;
			}
			fadeFrom = m_Color.a;
			fadeTo = alpha;
			fadeDuration = duration;
			fadeElapsed = 0f;
			fadeUnscaled = ignoreTimeScale;
			fading = true;
		}

		protected virtual void Update()
		{
			if (!fading) return;
			fadeElapsed += fadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
			float t = Mathf.Clamp01(fadeElapsed / fadeDuration);
			SetAlpha(Mathf.Lerp(fadeFrom, fadeTo, t));
			if (t >= 1f) fading = false;
		}

		// Like Unity's tween, a fade stops when the graphic goes away.
		protected virtual void OnDisable() { fading = false; }

		void SetAlpha(float a)
		{
			Color c = m_Color;
			c.a = a;
			m_Color = c;
		}
	}

	public class Image : Graphic
	{
		Sprite m_Sprite;
		float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
	}

	public class RawImage : Graphic
	{
		Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}

	public class Text : Graphic
	{
		string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}
}
