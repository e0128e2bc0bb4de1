using UnityEngine;

public class StudentMovement : MonoBehaviour {

	CharacterController charctercontroller;
	public bool move;
	public float speed = 1.5f;

	// Use this for initialization
	void Start () {
		charctercontroller = transform.GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () {
		// Parking sets move when the van stops at this student's spot.
		if(move) {
			transform.animation.Play("walk");
			charctercontroller.SimpleMove(transform.forward*speed);
		}
	}
}
