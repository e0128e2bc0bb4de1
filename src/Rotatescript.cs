using UnityEngine;

public class Rotatescript : MonoBehaviour {
	public float Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Speed is in degrees per second around the Y axis.
		transform.Rotate(0,Speed  * Time.deltaTime,0);
	}
}
