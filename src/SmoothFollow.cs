using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 9;
	public float height = 3;

	public void SetTarget(Transform newTarget) {
		target = newTarget;
	}

	/// <summary>
	/// Keeps the camera distance behind the target and height above it, looking at it.
	/// </summary>
	void LateUpdate () {
		if (target == null) {
			return;
		}
		Vector3 behind = target.position - target.forward * distance;
		transform.position = new Vector3(behind.x, target.position.y + height, behind.z);
		transform.LookAt(target.position);
	}
}
