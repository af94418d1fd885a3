// Stand-in for Unity's Canvas and UnityEngine.UI.CanvasScaler (Unity is not here): no drawing, only the settings and scale.
using System;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
		float m_ScaleFactor = 1f;

		// Canvas units to screen pixels: set by a CanvasScaler on the same object, else the value set here.
		public float scaleFactor
		{
			get
			{
				UI.CanvasScaler scaler = GetComponent<UI.CanvasScaler>();
				return scaler != null && scaler.enabled && renderMode != RenderMode.WorldSpace ? scaler.ScreenScale() : m_ScaleFactor;
			}
			set { m_ScaleFactor = value; }
		}

		// Nothing is laid out here, so there is no pending layout to bring up to date.
		public static void ForceUpdateCanvases() { }
	}
}

namespace UnityEngine.UI
{
	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);

		// Scale with the screen size, matching its width to the reference width.
		internal float ScreenScale() { return referenceResolution.x > 0 ? Screen.width / referenceResolution.x : 1f; }
	}
}
