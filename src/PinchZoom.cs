using UnityEngine;

public class PinchZoom : MonoBehaviour {

	// Zoom speed modifier (tweak this to adjust zoom sensitivity)
	public Camera _camera;
	/// <summary>
	/// Scales the change in finger spacing, in pixels, into field-of-view degrees.
	/// </summary>
	public float perspectiveZoomSpeed = 0.5f;
	public float orthoZoomSpeed = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// While the editor is paused, pinches never change the camera.
		if(Editortarget.ispaused)
			return;

		// Only exactly two touches count; a third finger stops zooming for that frame.
		if(Input.touchCount==2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			// Fingers moving apart make the current spacing larger than the previous one, so the
			// difference goes negative and the view zooms in.
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			// If the camera is orthographic...
			if (_camera.orthographic)
			{
				// ... change the orthographic size based on the change in distance between the touches.
				_camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				
				// Make sure the orthographic size never drops below 0.1.
				_camera.orthographicSize = Mathf.Max(_camera.orthographicSize, 0.1f);
			}
			else
			{
				// Otherwise change the field of view based on the change in distance between the touches.
				_camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				
				// Clamp the field of view to make sure it's between 45 and 75.
				_camera.fieldOfView = Mathf.Clamp(_camera.fieldOfView, 45f, 75f);
			}
		}
		
	}

	/// <summary>
	/// Clamps the field of view to 50..70 and reports whether it had to; Update never calls this,
	/// and it uses other limits than the 45..75 clamp there.
	/// </summary>
	bool IsSizeLimitsCrossed()
	{
		if(_camera.fieldOfView < 50f)
		{
			_camera.fieldOfView = 50f;
			return true;
		}
		else if(_camera.fieldOfView > 70f)
		{
			_camera.fieldOfView = 70f;
			return true;
		}

		return false;
	}
}
