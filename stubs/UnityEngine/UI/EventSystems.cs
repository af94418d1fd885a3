// Stand-in for UnityEngine.EventSystems (Unity is not here): EventTrigger entries raised by the host with pointer data.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
		Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
	}

	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }

		protected virtual void OnEnable() { current = this; }
		protected virtual void OnDisable() { if (current == this) current = null; }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public class EventTrigger : MonoBehaviour
	{
		[Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		// Host-facing: what the event system does on a pointer event: every entry of that type is invoked.
		public void Raise(EventTriggerType type, BaseEventData data)
		{
			if (!enabled || !gameObject.activeInHierarchy) return;
			foreach (Entry e in triggers.ToArray())
				if (e.eventID == type && e.callback != null) e.callback.Invoke(data);
		}
	}
}
