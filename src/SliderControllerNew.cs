using UnityEngine;

/// <summary>
/// Drags the level tiles along x within [maxLeft, 0]; on release snaps to the nearest tile and
/// selects its level.
/// </summary>
public class SliderControllerNew : MonoBehaviour
{
	public GameObject Slider;
	public float maxLeft;
	public bool isReady;
	public float spaceBetween = 5;
	bool isDragging, moved;
	float lastX;

	void Update ()
	{
		if (!isReady) {
			return;
		}
		if (Input.GetMouseButtonDown (0)) {
			isDragging = true;
			moved = false;
			lastX = Input.mousePosition.x;
		} else if (isDragging && Input.GetMouseButton (0) && Input.mousePosition.x != lastX) {
			// Screen pixels to world units: the screen height spans 2 * orthographicSize.
			float dx = (Input.mousePosition.x - lastX) * 2 * Camera.main.orthographicSize / Screen.height;
			lastX = Input.mousePosition.x;
			moved = true;
			moveTo (Slider.transform.position.x + dx);
		}
		if (isDragging && Input.GetMouseButtonUp (0)) {
			isDragging = false;
			// A tap without a move leaves the choice to what was tapped.
			if (moved) {
				LevelSelection_BikeMaster.SelectedLevel = 1 + Mathf.RoundToInt (-Slider.transform.position.x / spaceBetween);
				moveTo ((1 - LevelSelection_BikeMaster.SelectedLevel) * spaceBetween);
			}
		}
	}

	void moveTo (float x)
	{
		Vector3 pos = Slider.transform.position;
		pos.x = Mathf.Clamp (x, maxLeft, 0);
		Slider.transform.position = pos;
	}
}
