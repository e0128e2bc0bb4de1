/*
 * Adds up the distance the object travels while it moves faster than 0.7 units per second, scaled
 * by 1/3000, and publishes the total in Parking.dist every frame. Moving 3 units in one frame adds
 * 0.001.
 */
using UnityEngine;
using UnityEngine.UI;

public class MilageCalculator : MonoBehaviour {
	
	private Vector3 previousPosition;
	private float speed;
	private float totalDistance;
	public Text text;
	// Use this for initialization
	void Start () {
		previousPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance(previousPosition, transform.position);
		speed = distance / Time.deltaTime;
		if(speed > 0.7f)
			totalDistance = totalDistance + distance/3000;
		Parking.dist = totalDistance;
		previousPosition = transform.position;	
	}
}
