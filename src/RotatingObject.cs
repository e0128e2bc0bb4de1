using UnityEngine;

public class RotatingObject : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 20 degrees per second around the Y axis.
		transform.Rotate(0,20 * Time.deltaTime,0);
	}
}
