using UnityEngine;

public class CarControllerV2 : MonoBehaviour {

	public Transform[] wheels;
	public float enginePower = 30, maxSteer = 30, breakValue = 0.025f;
	public float steerInput, motorInput;
	public bool andHandBrake;

	// Update is called once per frame
	void Update () {
		// Wheels 0 and 1 steer; the hand brake holds the rear pair, 2 and 3.
		steerInput = Mathf.Clamp(steerInput, -1, 1);
		GetCollider (0).steerAngle = steerInput * maxSteer;
		GetCollider (1).steerAngle = steerInput * maxSteer;
		for (int i = 0; i < 4; i++) {
			GetCollider (i).motorTorque = motorInput * enginePower;
		}
		float brake = andHandBrake ? rigidbody.mass * breakValue : 0;
		GetCollider (2).brakeTorque = brake;
		GetCollider (3).brakeTorque = brake;
	}

	/// <summary>
	/// Clears the inputs and the wheels' torques, so the van stands where it stopped.
	/// </summary>
	public void Reset () {
		steerInput = 0;
		motorInput = 0;
		andHandBrake = false;
		for (int i = 0; i < 4; i++) {
			GetCollider (i).steerAngle = 0;
			GetCollider (i).motorTorque = 0;
			GetCollider (i).brakeTorque = 0;
		}
	}

	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
}
