/*
 * Checks driving and the school-van run. Each test sets player prefs, loads a level with ToLevel,
 * and feeds Run a script of host commands: clicks, frame steps, mouse, touch, tilt and axis input,
 * moves and trigger contacts. It then asserts on wheel colliders, transforms, audio pitch, images
 * and what GUI.drawn kept of the last frame. A frame lasts 1/30 s while timeScale is 1, so 30
 * frames stand for a second of play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The fire truck, the school van with its steering wheel, and the school-van run.</summary>
public class DrivingTests : Play {
	static WheelCollider Wheel(string name) => Of<WheelCollider>(name);

	/// <summary>
	/// Runs with front-wheel drive off (0) and on (1); the front wheels' expected torque is 18
	/// times the flag, so 0 or 18, while the rear wheels get 18 either way.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void FireTruckGasBrakeAndGearDriveItsWheels(int fourWheelDrive) {
		PlayerPrefs.SetInt("steer", 17);
		PlayerPrefs.SetInt("fourwheeldrive", fourWheelDrive);
		ToLevel();
		CarController truck = Of<CarController>("FireTruck");
		Assert.Equal(10, truck.divider, 3);
		Run("click FireTruck raceDown", "frames 40");
		Assert.Equal(18, Wheel("TruckRearLeft").motorTorque, 3);
		Assert.Equal(18 * fourWheelDrive, Wheel("TruckFrontLeft").motorTorque, 3);
		Assert.Equal(1.72f, Of<AudioSource>("FireTruck").pitch, 3);
		Run("click FireTruck breakDown", "frames 1");
		Assert.Equal(25, Wheel("TruckFrontRight").brakeTorque, 3);
		// Braking cuts the rear wheels' torque to 0 but leaves the front pair's torque as it was.
		Assert.Equal(0, Wheel("TruckRearLeft").motorTorque);
		Assert.Equal(18 * fourWheelDrive, Wheel("TruckFrontLeft").motorTorque, 3);
		Run("click FireTruck breakUp", "click FireTruck GearPressed", "frames 1");
		Assert.Equal(-18, Wheel("TruckRearRight").motorTorque, 3);
		Assert.Equal("reverseGear", Of<Image>("TruckGear").sprite.name);
		truck.steer = 20;
		Wheel("TruckFrontLeft").rpm = 60;
		Run("frames 1");
		Assert.Equal(20, Object("DiscLeft").transform.localRotation.eulerAngles.y, 2);
		// 60 rpm is one turn of 360 degrees a second, so one frame of 1/30 s turns the tyre 360 /
		// 30 = 12 degrees.
		Assert.Equal(12, Object("Tyre0").transform.localRotation.eulerAngles.x, 2);
		Run("click FireTruck raceUp", "frames 1");
		Assert.Equal(0, Wheel("TruckRearRight").motorTorque);
		Assert.Equal(1, Of<AudioSource>("FireTruck").pitch);
	}

	[Fact]
	public void VanButtonsDriveSteerAndBrake() {
		ToLevel();
		Run("click van RacePressed", "click van HandBrakePressed", "frames 1");
		Assert.Equal(30, Wheel("VanFrontLeft").motorTorque);
		Assert.Equal(25, Wheel("VanRearLeft").brakeTorque, 3);
		Assert.Equal(25, Wheel("VanRearRight").brakeTorque, 3);
		Assert.Equal(0, Wheel("VanFrontLeft").brakeTorque + Wheel("VanFrontRight").brakeTorque);
		// Reverse is chosen before gas is pressed again, so the rear wheels get -30; full right
		// steers the front pair 30 degrees, and releasing the hand brake frees the rear pair.
		Run("click van GearPressed", "click van RaceUp", "click van RacePressed", "click van HandBrakeUp", "click van RightPressed", "frames 1");
		Assert.Equal(-30, Wheel("VanRearLeft").motorTorque);
		Assert.Equal("reverseGear", Of<Image>("VanGear").sprite.name);
		Assert.Equal(30, Wheel("VanFrontRight").steerAngle);
		Assert.Equal(0, Wheel("VanRearRight").brakeTorque);
	}

	[Fact]
	public void OnAndroidTiltSteersTheVanAndTouchesTurnTheWheel() {
		Run("platform Android");
		ToLevel();
		// Around the wheel's centre at (153, 137), anticlockwise: the wheel turns left.
		Run("tilt 0.5", "touch 193 137 began", "frames 1", "touch 188 157 moved", "frames 1", "touch 173 172 moved", "frames 1",
			"touch 153 177 moved", "frames 1", "touch 133 172 moved", "frames 26");
		// Every touch lies 40 pixels from the centre, at about 0, 30, 60, 90 and 120 degrees; a
		// tilt of 0.5 should leave steerInput between 0.4 and 0.5.
		Assert.InRange(Of<CarControllerV2>("van").steerInput, 0.4f, 0.5f);
		Assert.Contains(GUI.drawn, d => d.Contains("turned -"));
		Run("touch 133 172 ended", "frames 10");
		Assert.DoesNotContain(GUI.drawn, d => d.Contains("turned"));
	}

	[Fact]
	public void SteeringWheelTurnsWithTheMouseAndSpringsBack() {
		ToLevel();
		Run("mouse 253 137 down", "frames 1", "mouse 251 154 drag", "frames 1", "mouse 244 171 drag", "frames 1", "mouse 232 186 drag", "frames 1", "mouse 217 200 drag", "frames 1");
		// 9, 20, 31 and 44 degrees around the centre; from 0 to 9 no turn is counted.
		Assert.Equal(-35 / 270f, Of<CarControllerV2>("van").steerInput, 4);
		Assert.Contains(GUI.drawn, d => d.Contains("turned -"));
		Run("mouse 217 200 up", "frames 10");
		Assert.Equal(0, Of<CarControllerV2>("van").steerInput);
	}

	[Fact]
	public void SteeringWheelStopsAt270Degrees() {
		ToLevel();
		// Forty frames, about 1.3 s, at full axis bring the drawn wheel to its 270-degree stop
		// with the front wheels at 30 degrees; 25 frames after release both are back at 0.
		Run("axis Horizontal 1", "frames 40");
		Assert.Equal(30, Wheel("VanFrontLeft").steerAngle);
		Assert.Contains(GUI.drawn, d => d.Contains("turned 270 "));
		Run("axis Horizontal 0", "frames 25");
		Assert.Equal(0, Wheel("VanFrontLeft").steerAngle);
	}

	[Fact]
	public void OnlyMovementAboveWalkingPaceCountsAsDistance() {
		ToLevel();
		Run("move van 20 0 1", "frames 1", "move van 20 0 1.01", "frames 1");
		Assert.Equal(1 / 3000f, Parking.dist, 6);
	}

	[Fact]
	public void InnerCameraTogglesOnlyInUnpausedPlayAndTheArrowPointsToTheParking() {
		ToLevel();
		Run("click CameraButton cameraChange");
		Assert.True(Active("InnerCamera"));
		Run($"click {Camera} PauseGame", "click CameraButton cameraChange");
		Assert.True(Active("InnerCamera"));
		Run($"click {Camera} ResumeGame", "click CameraButton cameraChange");
		Assert.False(Active("InnerCamera"));
		Run("move van 40 0 30", "frames 1");
		// A yaw of 270 faces along minus X, toward smaller X than the van's 40.
		Assert.Equal(270, Object("Arrow").transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void PedestriansWalkTheirWaypointsAndStandForTheChassis() {
		ToLevel();
		Run("frames 120");
		Assert.Equal(180, Object("citizen1").transform.rotation.eulerAngles.y, 2);
		Run("enter citizen2 Chassis");
		float z = Object("citizen2").transform.position.z;
		Run("frames 30");
		Assert.Equal(z, Object("citizen2").transform.position.z);
		Assert.Equal("Idle", Of<Animation>("citizen2").clip);
		Run("leave citizen2 Chassis", "frames 30");
		Assert.NotEqual(z, Object("citizen2").transform.position.z);
	}

	[Fact]
	public void SchoolRunDropsEachStudentAndWinsAfterTheEndingShot() {
		ToLevel();
		// The first drop hides the controls, stops the van's Rotation, starts Student1 walking and
		// cuts the follow distance to 4.
		Run("enter Parking floor");
		Assert.False(Active("Controls") || Of<Rotation>("van").enabled);
		Assert.True(Of<StudentMovement>("Student1").move);
		Assert.Equal(4, Of<SmoothFollow>("Main Camera").distance);
		// Ninety frames (3 s) later, control and the camera are back on the van, and Parking has
		// moved to (20, 0, 60).
		Run("frames 90");
		Assert.False(Active("Student1"));
		Assert.True(Active("Controls"));
		Assert.Equal(Object("van").transform, Of<SmoothFollow>("Main Camera").target);
		Assert.Equal(new Vector3(20, 0, 60), Object("Parking").transform.position);
		Run("enter Parking floor", "frames 90", "enter Parking floor");
		Assert.True(Active("StudentGroup"));
		Assert.Equal(new Vector3(20, 10, 100), Object("Main Camera").transform.position);
		// The win comes between 295 and 305 frames into the ending shot, about ten seconds.
		Run("frames 295");
		Assert.False(Active("GameOverDialog"));
		Run("frames 10");
		Assert.Contains("Sound mission_complete", Printed);
	}

	[Fact]
	public void DropVariantOpensOnTheStudentsAndWinsWhenAllAreHandled() {
		PlayerPrefs.SetInt("levels", 2);
		ToLevel(1);
		Assert.False(Active("Controls"));
		Run("frames 300");
		Assert.False(Active("StudentGroup"));
		Assert.True(Active("Controls") && Of<Rotation>("van").enabled);
		// Two drops of 90 frames each; the dialog then needs one more frame, and levels rises from
		// 2 to 3.
		Run("enter Parking floor", "frames 90", "enter Parking floor", "frames 90");
		Assert.False(Active("GameOverDialog"));
		Run("frames 1");
		Assert.True(Active("GameOverDialog"));
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
	}
}
