using UnityEngine;

public class CameraSwitch : MonoBehaviour {

	RaycastHit hit;
	Ray ray;
	static public bool flag;

	public GameObject innerCam;
	// Use this for initialization
	void Start () {
		flag = false;
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Toggles the inner camera only during active, unpaused play. flag is static, so every
	/// instance shares it, and Start resets it.
	/// </summary>
	public void cameraChange() {
		if(!GameController.IsGameOver && GameController.IsGamePaused == false) {
			if(flag == false){
				flag = true;
				innerCam.SetActive(true);
			}			
			else {
				innerCam.gameObject.SetActive(false);
				flag = false;
			}
		}
	}
	}
