using UnityEngine;

public class CameraSwitch : MonoBehaviour {

	RaycastHit hit;
	Ray ray;
	static public bool innerCamOn;

	public GameObject innerCam;
	// Use this for initialization
	void Start () {
		innerCamOn = false;
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Toggles the inner camera only during active, unpaused play. innerCamOn is static, so
	/// every instance shares it, and Start resets it.
	/// </summary>
	public void cameraChange() {
		if(!GameController.IsGameOver && GameController.IsGamePaused == false) {
			if(innerCamOn == false){
				innerCamOn = true;
				innerCam.SetActive(true);
			}			
			else {
				innerCam.gameObject.SetActive(false);
				innerCamOn = false;
			}
		}
	}
	}
