// Stand-in for UnityEngine.UI's controls (Unity is not here): Button, Toggle, Slider, InputField keep their state and raise their events.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;

		// The control's own picture; when not set, the Graphic on its GameObject (as Unity's editor sets it).
		public Image image
		{
			get { if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); return targetGraphic as Image; }
			set { targetGraphic = value; }
		}
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool m_IsOn;

		public bool isOn
		{
			get { return m_IsOn; }
			set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		float m_MinValue = 0f, m_MaxValue = 1f, m_Value;
		bool m_WholeNumbers;

		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
		public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value); } }
		public float value { get { return m_Value; } set { Set(value); } }

		// Clamps to min..max (rounded when wholeNumbers) and raises onValueChanged only when the value changes.
		void Set(float input)
		{
			float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (m_WholeNumbers) v = Mathf.Round(v);
			if (v == m_Value) return;
			m_Value = v;
			onValueChanged.Invoke(v);
		}
	}

	public class InputField : Selectable
	{
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		[Serializable] public class SubmitEvent : UnityEvent<string> { }

		public OnValidateInput onValidateInput;
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();
		public bool readOnly;
		public int characterLimit;
		string m_Text = "";

		// Setting the text runs each character through onValidateInput (a '\0' drops it) and the limit.
		public string text
		{
			get { return m_Text; }
			set
			{
				value ??= "";
				string result = value;
				if (onValidateInput != null)
				{
					result = "";
					foreach (char c in value)
					{
						if (characterLimit > 0 && result.Length >= characterLimit) break;
						char v = onValidateInput(result, result.Length, c);
						if (v != '\0') result += v;
					}
				}
				else if (characterLimit > 0 && result.Length > characterLimit) result = result.Substring(0, characterLimit);
				if (result == m_Text) return;
				m_Text = result;
				onValueChanged.Invoke(m_Text);
			}
		}

		// What a user's typing does: each character is appended through onValidateInput and the limit
		// (nothing when readOnly or not interactable), raising onValueChanged; then editing ends: onEndEdit.
		public void TypeText(string s)
		{
			if (readOnly || !interactable || !enabled || !gameObject.activeInHierarchy) return;
			foreach (char c in s)
			{
				if (readOnly) break;
				if (characterLimit > 0 && m_Text.Length >= characterLimit) break;
				char v = onValidateInput != null ? onValidateInput(m_Text, m_Text.Length, c) : c;
				if (v == '\0') continue;
				m_Text += v;
				onValueChanged.Invoke(m_Text);
			}
			onEndEdit.Invoke(m_Text);
		}
	}
}
