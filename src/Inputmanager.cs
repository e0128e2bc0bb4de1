using UnityEngine;
using UnityEngine.UI;

public class Inputmanager : MonoBehaviour {

	public CarControllerV2 car;
	bool isdown;
	bool isForward;
	public GameObject Left;
	public GameObject Right;
	float smoothspeed;
	public Sprite ForwardGear;
	public Sprite ReverseGear;
	public Image GearRenderer;
	bool isReverseGear;
	public Parking parkedVan;

	
	// Use this for initialization
	void Start () {
			}
	
	// Update is called once per frame
	void Update () {

			// Tilt steering on Android eases toward the accelerometer's x at a rate of 3 ×
			// deltaTime. Because it writes steerInput every frame, it overrides button steering
			// there.
			if(Application.platform == RuntimePlatform.Android) {
				smoothspeed = Mathf.Lerp(smoothspeed,Input.acceleration.x,Time.deltaTime*3f);
				car.steerInput = smoothspeed;
			}

		}

	/// <summary>
	/// The gear is read only when the button is pressed, so a gear change while holding takes
	/// effect on the next press.
	/// </summary>
	public void RacePressed()
	{
		if(!isReverseGear) {
			car.motorInput = 1;
		} else {
			car.motorInput = -1;
		}
	}

	public void RaceUp()
	{
		car.motorInput = 0;
	}

	public  void GearPressed()
	{




		if(!isReverseGear) {
			GearRenderer.sprite = ReverseGear ;
			isReverseGear = true;
		}
		else {
			GearRenderer.sprite = ForwardGear;
			isReverseGear = false;
		}
	}

	public void HandBrakePressed()
	{
		car.andHandBrake = true;
	}

	public void HandBrakeUp()
	{
		car.andHandBrake = false;
	}

	public void RightPressed()
	{
		car.steerInput = 1;
	}

	public void RightUp()
	{
		car.steerInput = 0;
	}
}
