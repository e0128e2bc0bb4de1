/*
 * On any trigger entry it stops the camera follow, moves the entering object 8 units below this
 * object's local position, and after 2 seconds sends the crash game over, unless the game has
 * already ended.
 */
using UnityEngine;

public class Drowned : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
     void OnTriggerEnter(Collider other) {
	

		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().enabled = false;
	 	other.transform.localPosition = new Vector3(transform.localPosition.x,
	                                            transform.localPosition.y-8,
	                                            transform.localPosition.z);
 	 	Invoke("sendMessageNow",2);
	}

	void sendMessageNow() {
	 	 	if (!GameController.IsGameOver)
	 	 		GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
	
	}
}
