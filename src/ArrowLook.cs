using UnityEngine;

public class ArrowLook : MonoBehaviour {

	public Transform target;
	Vector3 pos;
	private Vector3 parkingPosition;
	
	// Use this for initialization
	void Start () {

		}
	
	// Update is called once per frame
	void Update () {
		pos = target.position;
		// The target's height is replaced with the arrow's own, so the arrow only turns about the
		// vertical axis.
		pos.y = transform.position.y;
		transform.LookAt(pos);
		}
}
