/*
 * Drives a four-wheel vehicle through WheelColliders from UI button state. raceDown/raceUp and
 * breakDown/breakUp set flags, GearPressed flips the direction and its sprite, and Update turns
 * these into torque, steering, tyre spin and engine pitch each frame. wheels needs at least four
 * entries, each with a WheelCollider. Indices 0 and 1 steer, and 2 and 3 are always driven.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour {
	
	public Sprite ForwardGear;
	public Sprite ReverseGear;
	public Image GearRenderer;
	
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	public Transform[] ExtraRearWheels;
	public Vector3 Center_of_Mass; 
	public float enginePower = 30, maxSteer = 30, divider = 30, breakValue = 0.025f;
	public float power, brake, steer;
	public bool isForwardGear, isFourWheelDrive;
	bool apply_gas, apply_brakes;
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	Sprite BreakPressed;
	Sprite RacePressed;
	Sprite GearChanged;
	Sprite BreakImage;
	Sprite RaceImage;
	Sprite GearImage;
	public GameObject normalExhaustGas;
	public GameObject heavyExhaustGas;
	bool touchDown;
	
	void Start () {
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		// The saved "steer" setting defaults to 19, giving a divider of 170/19 ≈ 8.95.
		divider = 170f / PlayerPrefs.GetInt ("steer", 19);
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive") == 1;
		sound_carIdle = (AudioClip)Resources.Load ("Sounds/carSound", typeof(AudioClip));
		carIdle_audio = transform.gameObject.AddComponent<AudioSource> ();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed (2);
	}
	
	void Update () {
		
		// The centre of mass is reapplied every frame, so changes to Center_of_Mass in the
		// inspector take effect immediately.
		rigidbody.centerOfMass = Center_of_Mass;
		if (!apply_gas && !apply_brakes) {
			power = 0;
			carIdle_audio.pitch = 1;
		}
		
		if (apply_gas && isForwardGear ) {
			// While gas is held the pitch climbs 0.02 per frame and stops once it passes 1.7, so
			// it can end near 1.72.
			if (carIdle_audio.pitch <= 1.7f) {
				carIdle_audio.pitch += 0.02f;
			}
			power = 0.6f;
		}
		
		if (apply_gas && !isForwardGear  ) {
			power = -0.6f;
			if (carIdle_audio.pitch <= 1.7f) {
				carIdle_audio.pitch += 0.02f;
			}
		}
		
		
		if (apply_brakes) {
			// Brake torque scales with body mass: a mass of 1000 gives 1000 × 0.025 = 25.
			brake = rigidbody.mass * breakValue;
		} else {
			brake = rigidbody.mass * 0;
		}
		
		
		// With gas held this gives ±0.6 × enginePower, which is 18 at the default of 30. The sign
		// comes from the gear.
		power *= enginePower * 1;
		
		GetCollider (0).steerAngle = steer;
		GetCollider (1).steerAngle = steer;

		// Braking wins over gas: all four wheels brake and the rear motor torque is cut, so
		// holding both gives no drive.
		if (brake > 0) {
			GetCollider (0).brakeTorque = brake;
			GetCollider (1).brakeTorque = brake;
			GetCollider (2).brakeTorque = brake;
			GetCollider (3).brakeTorque = brake;
			GetCollider (2).motorTorque = 0;
			GetCollider (3).motorTorque = 0;
		} else {
			
			GetCollider (0).brakeTorque = 0;
			GetCollider (1).brakeTorque = 0;
			GetCollider (2).brakeTorque = 0;
			GetCollider (3).brakeTorque = 0;
			GetCollider (0).motorTorque = 0;
			GetCollider (1).motorTorque = 0;
			GetCollider (2).motorTorque = power;
			GetCollider (3).motorTorque = power;
			
			// Only four-wheel drive gives the front wheels power.
			if (isFourWheelDrive) {
				GetCollider (0).motorTorque = power;
				GetCollider (1).motorTorque = power;
			}
		}
		
		frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
		frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);
		// The factor 6 turns rpm into degrees per second (360/60), so 60 rpm spins the tyre at
		// 360° per second.
		tyre [0].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [1].Rotate (GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [2].Rotate (GetCollider (2).rpm * 6 * Time.deltaTime, 0, 0);
		tyre [3].Rotate (GetCollider (3).rpm * 6 * Time.deltaTime, 0, 0);
		
		if (ExtraRearWheels.Length > 0) {
			foreach (Transform t in ExtraRearWheels) {
				// The extra rear wheels copy the rpm of collider 1 rather than of a rear collider.
				t.Rotate (GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
			}
		}
	}
	
	
	public void stopAllSounds() {
		carIdle_audio.Stop ();
	}
	
	/// <summary>
	/// Looks up the component on every call, so each of the many calls per frame does a
	/// GetComponent.
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	
	void OnCollisionStay(Collision collision)
	{

		if (!GameController.IsGameOver)
		{
			for (int i = 0; i < collision.contacts.Length; i++)
			{
				ContactPoint contact = collision.contacts[i];
				
				// A part tagged "body" touching any untagged collider counts as a crash. The
				// IsGameOver check above stops the message from repeating once GameController sets
				// it.
				if (contact.thisCollider.tag == "body" &&
				    contact.otherCollider.tag == "Untagged")
				{
					Debug.DrawRay(contact.point, contact.normal, Color.red);
					GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
					break;
				}
			}
		}
	}

	public void raceDown()
	{
		apply_gas = true;
	}

	public void raceUp()
	{
		apply_gas = false;
	}

	public void breakDown()
	{
		apply_brakes = true;
	}


	public void breakUp()
	{
		apply_brakes = false;
	}

	/// <summary>
	/// Only the sign of power in Update depends on this flag; the sprite keeps the on-screen gear
	/// in step.
	/// </summary>
	public void GearPressed()
	{
		if (isForwardGear) {
			GearRenderer.sprite = ReverseGear;
			isForwardGear = false;
		} else {
			GearRenderer.sprite = ForwardGear;
			isForwardGear = true;
		}
	}
}
