/*
 * Runs a pick-up trigger for a van. Each time the van's floor collider enters it, the van is
 * stopped and the next student walks while the camera follows. Three seconds later control returns
 * and the trigger moves to the next parking position. Once counter equals the number of students,
 * a non-drop scene ends with a fixed camera shot after a 10-second delay, while a drop scene ends
 * as soon as Update sees the count. The level end is reported by sending GameOverMessage with 1 to
 * the Main Camera.
 */
using UnityEngine;

public class Parking : MonoBehaviour {

	public GameObject controls;
	public CarControllerV2 van;
    private GameObject schoolVan;
	public StudentMovement[] students;
	public Transform[] parkingPositions;
	int counter;
	public GameObject endingCamposition,studentGroup;
	public static float dist;
	public bool dropScene;
	 bool levelEnded;
	// Use this for initialization
	void Start () 
	{
		levelEnded = false;
		schoolVan = GameObject.Find("van");
        endingCamposition = GameObject.Find("endingCamPosition");
		counter = 0;
	    
        // A drop scene opens with controls hidden. After 8 seconds the camera turns to the van,
        // and 2 seconds later the students are hidden and steering returns.
        if(dropScene) 
        {
            Invoke("lookToVan",8f);
            controls.SetActive(false);
            schoolVan.GetComponent<Rotation>().enabled = false;
        }
	} 
	
	// Update is called once per frame
	void Update () 
	{
		if(counter == students.Length && dropScene && !levelEnded)
		{
			// levelEnded makes this fire only once, even though the condition stays true on later
			// frames.
			levelEnded = true;
			levelCompleted();
		}	 
	}
	
	void OnTriggerEnter(Collider entered)
	{
		if(entered.collider.name == "floor" && counter < students.Length)
		{
			controls.SetActive(false);
			// Disabling Rotation stops the wheel from writing steer input, and the velocity reset
			// halts the van where it stands.
			entered.GetComponentInParent<Rotation>().enabled = false;
			van.Reset();
			entered.GetComponentInParent<Rigidbody>().velocity = new Vector3(0,0,0);
			schoolVan.GetComponent<Inputmanager>().RaceUp();
			schoolVan.GetComponent<Inputmanager>().HandBrakeUp();
            if(!students[counter].isActiveAndEnabled)
                students[counter].transform.gameObject.SetActive(true);
			students[counter].move = true;
			Camera.main.GetComponent<SmoothFollow>().SetTarget(students[counter].transform);
			Camera.main.GetComponent<SmoothFollow>().distance = 4;
			Camera.main.GetComponent<SmoothFollow>().height = 1.5f;
			Invoke("activeControls",3f);
		}
		else if(entered.collider.name == "floor" && counter == students.Length && !dropScene)
		{
            GameController.IsGameOver = true;
            Invoke("levelCompleted",10f);
			controls.SetActive(false);
			entered.GetComponentInParent<Rotation>().enabled = false;
			van.Reset();
			entered.GetComponentInParent<Rigidbody>().velocity = new Vector3(0,0,0);
			schoolVan.GetComponent<Inputmanager>().RaceUp();
			schoolVan.GetComponent<Inputmanager>().HandBrakeUp();
			studentGroup.SetActive(true);
			Camera.main.GetComponent<SmoothFollow>().enabled = false;
			Camera.main.transform.position = endingCamposition.transform.position;
			Camera.main.transform.rotation = endingCamposition.transform.rotation;
		}
	}
	
	void activeControls()
	{
		students[counter].transform.gameObject.SetActive(false);
		controls.SetActive(true);
		schoolVan.GetComponent<Rotation>().enabled = true;
		Camera.main.GetComponent<SmoothFollow>().SetTarget(schoolVan.transform);
		Camera.main.GetComponent<SmoothFollow>().distance = 9;
		Camera.main.GetComponent<SmoothFollow>().height = 3;
		// counter advances only here, three seconds after each pick-up, and the trigger then jumps
		// to parkingPositions[counter].
		counter++;
		if(counter < parkingPositions.Length - 1)
		{
			transform.position = parkingPositions[counter].position;
			transform.rotation = parkingPositions[counter].rotation;
		}
		else
		{
			transform.position = parkingPositions[counter].position;
			transform.rotation = parkingPositions[counter].rotation;
		}
	}
	
	void levelCompleted()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
	}
	
	void lookToVan()
	{
		Camera.main.GetComponent<SmoothFollow>().SetTarget(schoolVan.transform);
		Camera.main.GetComponent<SmoothFollow>().distance = 9;
		Camera.main.GetComponent<SmoothFollow>().height = 3;
		Invoke("studentsInactive",2f);
	}
	
	void studentsInactive()
	{
		studentGroup.SetActive(false);
		controls.SetActive(true);
		schoolVan.GetComponent<Rotation>().enabled = true;
	}
}
