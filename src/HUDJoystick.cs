/*
 * Virtual joystick: dragging moves the knob within a square around its rest position and turns the
 * offset into inputX and inputY in -1..1; releasing snaps it back and zeroes both.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HUDJoystick : MonoBehaviour {

	public float inputX;
	public float inputY;

	private Vector2 firstPos;

	public RectTransform joy;
	private Vector3 m_StartPos;

	public float maxRange = 256;

	private int MovementRange = 70;


	private void Start() {

		maxRange = 200;

		// Start needs an EventTrigger on the same object to register the drag handler on, and
		// records the knob's starting position as the rest point.
		EventTrigger trigger = GetComponent<EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.Drag;
		entry.callback.AddListener( ( data ) => { OnDrag((PointerEventData)data); } );
		trigger.triggers.Add(entry);

		m_StartPos = joy.position;
	}

	public void onPointerUp () {

		joy.position = m_StartPos;
		UpdateVirtualAxes (joy.position);
	}

	public void onPointerDown () {
	}

	public void OnDrag (PointerEventData eventData) {

		Vector3 deslocamento = Vector3.zero;

		int pos = (int)(eventData.position.x - m_StartPos.x);
		pos = Mathf.Clamp (pos, -MovementRange, +MovementRange);
		deslocamento.x = pos;

		int pos2 = (int)(eventData.position.y - m_StartPos.y);
		pos2 = Mathf.Clamp (pos2, -MovementRange, +MovementRange);
		deslocamento.y = pos2;

		joy.position = new Vector3(m_StartPos.x + deslocamento.x, m_StartPos.y + deslocamento.y, m_StartPos.z + deslocamento.z);

		UpdateVirtualAxes (joy.position);
	}

	private void UpdateVirtualAxes(Vector3 value) {
		

		var stickDistance = m_StartPos - value;

		stickDistance.y = -stickDistance.y;
		// Dividing by the 70 px range and flipping signs makes right and up positive, e.g. a drag
		// 35 px right gives inputX 0.5.
		stickDistance /= MovementRange;

		inputX = -stickDistance.x;
		inputY =  stickDistance.y;

	}
}
