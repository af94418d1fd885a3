using UnityEngine;

public class MenuPinchZoom : MonoBehaviour {
	public float scale;
	public float maxDistance;
	public float minDistance;
	public bool changed;
	public float perspectiveZoomSpeed = 0.2f;
	public float orthoZoomSpeed = 0.2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// If there are two touches on the device...
		if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			scale += deltaMagnitudeDiff * perspectiveZoomSpeed;
			scale = Mathf.Clamp(scale, minDistance, maxDistance);
			
			// True only on frames with exactly two touches.
			changed = true;
		}
		else
		{
			changed = false;
		}
		
	}
}
