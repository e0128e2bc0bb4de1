/*
 * Walks a character around charcterTargets in a loop with CharacterController.SimpleMove, turning
 * each frame to face the current target on the horizontal plane. While a collider named "Chassis"
 * is inside its trigger it stops and plays Idle. Touching the chassis or the object named by the
 * saved "TrailerName" sends a crash game over once.
 */
using UnityEngine;

public class CharactersScript : MonoBehaviour {

	CharacterController charctercontroller;
	public GameObject[] charcterTargets;
	 int counter;

	Vector3 pos;

	[SerializeField]
	float speed;
	bool cought;
	string trailerName,truckName;
	bool move;

	
	Vector3 lookingDirection;
	// Use this for initialization
	void Start () {
		move = true;
		charctercontroller = transform.GetComponent<CharacterController>();
		counter = 0;
		trailerName = PlayerPrefs.GetString("TrailerName");
		truckName = PlayerPrefs.GetString("TruckName");
		}
	
	// Update is called once per frame
	void Update () {
		if(move) {
			pos = transform.forward*speed;
			transform.animation.Play("walk");
			charctercontroller.SimpleMove(pos);
		}
		else {
			transform.animation.Play("Idle");
		}
		// Within 3 units of the target it moves on to the next one. With three targets the index
		// runs 0→1→2→0, and there must be at least one target.
		if(Vector3.Distance(transform.position,charcterTargets[counter].transform.position) < 3) {
			if( counter == charcterTargets.Length-1) {
				counter = 0;
			}
			else {
				counter++;
			}
		}
		
		lookingDirection = new Vector3(charcterTargets[counter].transform.position.x,transform.position.y,charcterTargets[counter].transform.position.z);
		transform.LookAt(lookingDirection);
		pos.y -= 18f*Time.deltaTime;
		pos = Vector3.zero;
		}

	void OnCollisionStay (Collision collisionInfo) {
		foreach(var contact in collisionInfo.contacts) {
			if(contact.otherCollider.gameObject.name == trailerName ||  contact.otherCollider.gameObject.name == "Chassis") {
				// The cought flag keeps this collision, which repeats every frame, from sending
				// the game-over message more than once.
				if(!cought)
				{
					cought = true; 
					GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		// Entering and leaving the trigger pause and resume walking, so the character stands still
		// while the chassis is next to it.
		if(other.collider.name == "Chassis"){
			move = false;
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.collider.name == "Chassis"){
			move = true;
		}
	}
}
