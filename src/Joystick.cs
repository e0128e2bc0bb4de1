using UnityEngine;

public class Joystick : MonoBehaviour {

	// The stick's area on the screen, in pixels with y up, as touches and the mouse give them.
	public Rect touchZone = new Rect(0, 0, 200, 200);
	public Vector2 position;

	// Update is called once per frame
	void Update () {
		// A finger comes before the mouse; with neither held, the stick goes back to the middle.
		if (Input.touchCount > 0) {
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
				position = Vector2.zero;
			}
			else {
				Follow(t.position);
			}
		}
		else if (Input.GetMouseButton(0)) {
			Follow(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
		}
		else {
			position = Vector2.zero;
		}
	}

	/// <summary>
	/// Inside the zone the stick takes the point's offset from the zone's centre, -1 to 1 on each
	/// axis; outside it keeps its last position.
	/// </summary>
	void Follow(Vector2 point) {
		if (!touchZone.Contains(point)) {
			return;
		}
		position.x = Mathf.Clamp((point.x - touchZone.x) / touchZone.width * 2 - 1, -1, 1);
		position.y = Mathf.Clamp((point.y - touchZone.y) / touchZone.height * 2 - 1, -1, 1);
	}
}
