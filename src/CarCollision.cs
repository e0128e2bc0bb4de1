/*
 * Ends the game with a crash sound when the collider named "ambulancebody" on this object touches
 * a collider tagged "stop" or "terrain". It sends GameOverMessage with ID 3, which is the crash
 * dialog, to the GameController on the Main Camera.
 */
using UnityEngine;

public class CarCollision : MonoBehaviour {

	GameObject body;
	AudioClip crash;
	bool gameOver;
	// Use this for initialization
	void Start () {
		body = GameObject.Find("FireTruckBody");
		crash = Resources.Load<AudioClip>("Sounds/HardCrash");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision colided) {
		foreach (var contact in colided.contacts){

			if(contact.otherCollider.tag == "stop" || contact.otherCollider.tag == "terrain" ){
				if(contact.thisCollider.name == "ambulancebody" && !gameOver) {

					// The flag is set before the message is sent, so OnCollisionEnter and
					// OnCollisionStay together report the crash only once.
					gameOver = true;	
					audio.PlayOneShot(crash);
					GameObject.Find("Main Camera").GetComponent<GameController>().SendMessage("GameOverMessage",3);

				}
			}
		
		}
	}

	void OnCollisionStay(Collision colided) {
		foreach (var contact in colided.contacts){

			if(contact.otherCollider.tag == "stop" || contact.otherCollider.tag == "terrain" ){
				if(contact.thisCollider.name == "ambulancebody" && !gameOver) {

					gameOver = true;	
					audio.PlayOneShot(crash);
					GameObject.Find("Main Camera").GetComponent<GameController>().SendMessage("GameOverMessage",3);

				}
			}
		
		}
	}
}
