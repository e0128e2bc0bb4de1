// The game's scenes, laid out in code as the Unity editor would hold them: each object named as
// the scripts look it up, each public field wired as the inspector would. Build index 1 is the
// main menu, 2 the level selection, 4 to 13 the levels; scene 5 lays out the drop variant.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class Host {
	/// <summary>
	/// Scene 5 is the only one that passes drop as true; 4 and 6 to 13 get the same layout, and any
	/// other index, 3 among them, leaves the scene empty.
	/// </summary>
	void Layout(int scene) {
		if (scene == 1) Menu();
		else if (scene == 2) Selection();
		else if (scene >= 4 && scene <= 13) Level(scene == 5);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent; the
	/// constructor already adds the object to Engine.objects, and activity is set last.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	static Sprite Art(string name) => new Sprite { name = name };
	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	void Menu() {
		// The MainCamera tag is what lets Camera.main find this camera.
		GameObject camera = Make("Main Camera", z: -10, tag: "MainCamera");
		camera.AddComponent<Camera>();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.volume = 0.75f;
		music.loop = true;
		MainMenuScene menu = camera.AddComponent<MainMenuScene>();
		menu.ControllerCamera = camera.GetComponent<Camera>();
		menu.profileInfo = Make("ProfilePanel");
		KeyBoardController keyboard = menu.profileInfo.AddComponent<KeyBoardController>();
		keyboard.inputTextField = Label("NameField", menu.profileInfo);
		keyboard.inputagefield = Label("AgeField", menu.profileInfo);
		// The panel starts inactive, so GameObject.Find sees none of its buttons until it is
		// switched on.
		menu.mainmenuPanel = Make("MainMenuPanel", active: false);
		menu.Play = Make("Play", menu.mainmenuPanel);
		menu.Exit = Make("Exit", menu.mainmenuPanel);
		menu.More = Make("More", menu.mainmenuPanel);
		// Rate is held by no field of the menu script.
		Make("Rate", menu.mainmenuPanel);
		menu.soundButton = Make("SoundButton", menu.mainmenuPanel).AddComponent<Image>();
		menu.soundOn = Art("soundOn");
		// The button starts with the soundOff sprite, the very object the menu keeps in soundOff.
		menu.soundButton.sprite = menu.soundOff = Art("soundOff");
		menu.Name = Label("PlayerName", menu.mainmenuPanel);
		menu.Age = Label("PlayerAge", menu.mainmenuPanel);
		menu.exitDailog = Make("ExitDialog", active: false);
		menu.yes = Make("Yes", menu.exitDailog);
		menu.no = Make("No", menu.exitDailog);
		Make("ApplicationManager").AddComponent<ApplicationManager>();
		GameObject background = Make("Background");
		CameraEffect effect = background.AddComponent<CameraEffect>();
		effect.sr = background.AddComponent<SpriteRenderer>();
		effect.sprites = new[] { Art("city1"), Art("city2"), Art("city3"), Art("city4") };
		// ChangeColor goes on the same object as the Renderer or Light, reached back through the
		// component's gameObject.
		Make("ColorBox", x: -2).AddComponent<Renderer>().gameObject.AddComponent<ChangeColor>();
		Make("Lamp", y: 5).AddComponent<Light>().gameObject.AddComponent<ChangeColor>();
		Make("Turntable", x: 2).AddComponent<Rotatescript>().Speed = 45;
		Make("Windmill", x: 4).AddComponent<RotatingObject>();
		GameObject flag = Make("Flag", x: 6);
		flag.AddComponent<Animation>().clip = "wave";
		flag.AddComponent<AnimationLoop>();
	}

	/// <summary>
	/// Each level button has its lock as an inactive child; index i holds Level i+1 and Lock i+1.
	/// </summary>
	void Selection() {
		GameObject selection = Make("LevelSelection");
		selection.AddComponent<AudioSource>();
		LevelSelectionScript script = selection.AddComponent<LevelSelectionScript>();
		script.Levels = new Transform[10];
		script.locks = new Transform[10];
		for (int i = 0; i < 10; i++) {
			script.Levels[i] = Make("Level" + (i + 1), selection).transform;
			script.locks[i] = Make("Lock" + (i + 1), script.Levels[i].gameObject, false).transform;
		}
		script.BackButton = Make("Back", selection);
		script.Loading = Make("Loading", active: false);
	}

	void Level(bool drop) {
		GameObject hud = Make("HUD");
		GameObject controls = Make("Controls", hud);
		// The game-over dialog starts hidden under the HUD, with its texts, its image and the Next
		// button as children, which Find cannot see until it is shown.
		GameObject dialog = Make("GameOverDialog", hud, false);
		// Its offset, 3 up and 9 back, matches SmoothFollow's default height and distance.
		GameObject camera = Make("Main Camera", y: 3, z: -9, tag: "MainCamera");
		camera.AddComponent<Camera>();
		GameController game = camera.AddComponent<GameController>();
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		game.PauseButton = Make("PauseButton", hud);
		game.PauseButton.AddComponent<Button>();
		game.PauseDialoge = Make("PauseDialog", hud, false);
		game.GameControls = controls;
		game.GameOverDialoge = dialog;
		game.TimeGameOver = Label("TimeText", dialog).gameObject;
		game.ScoreGameOver = Label("ScoreText", dialog).gameObject;
		game.distance = Label("DistanceText", dialog).gameObject;
		game.GameOverImage = Make("GameOverImage", dialog);
		game.GameOverImage.AddComponent<Image>();
		game.Nextbutton = Make("Next", dialog, false);
		game.lightButton = Make("LightButton", controls).AddComponent<Image>();
		game.lightsOn = Art("lightsOn");
		game.lightButton.sprite = game.lightsOff = Art("lightsOff");
		game.directionalLights = Make("DirectionalLights", y: 20);
		game.directionalLights.AddComponent<Light>();

		GameObject objective = Make("Objective", hud);
		ObjectiveText text = objective.AddComponent<ObjectiveText>();
		text.objtext = Label("ObjectiveText", objective);
		text.help = Make("Help", objective);
		text.okButton = Make("OK", objective, false);

		// The school van, driven with Inputmanager's buttons and Rotation's steering wheel.
		GameObject van = Make("van", x: 20);
		// With a mass of 1000, CarControllerV2's hand brake puts 1000 × 0.025 = 25 of brake torque
		// on each rear wheel.
		van.AddComponent<Rigidbody>().mass = 1000;
		van.AddComponent<Collider>();
		CarControllerV2 car = van.AddComponent<CarControllerV2>();
		// Wheels returns front left, front right, rear left, rear right; CarControllerV2 steers
		// indices 0 and 1 and brakes 2 and 3, so that order must stay.
		car.wheels = Wheels(van, "Van");
		van.AddComponent<Rotation>();
		Inputmanager input = van.AddComponent<Inputmanager>();
		van.AddComponent<MilageCalculator>();
		// The floor is a collider of its own inside the van, which the host's hit command can name
		// because it searches the van's hierarchy.
		Make("floor", van).AddComponent<Collider>();
		input.car = car;
		input.Left = Make("Left", controls);
		input.Right = Make("Right", controls);
		input.ForwardGear = Art("forwardGear");
		input.ReverseGear = Art("reverseGear");
		input.GearRenderer = Make("VanGear", controls).AddComponent<Image>();
		input.GearRenderer.sprite = input.ForwardGear;
		follow.target = van.transform;
		// The inner camera sits 1.5 up inside the van and starts inactive; only CameraSwitch holds
		// it.
		GameObject innerCamera = Make("InnerCamera", van, false, y: 1.5f);
		innerCamera.AddComponent<Camera>();
		Make("CameraButton", controls).AddComponent<CameraSwitch>().innerCam = innerCamera;

		GameObject truck = Make("FireTruck", x: -20);
		truck.AddComponent<Rigidbody>().mass = 1000;
		CarController fire = truck.AddComponent<CarController>();
		truck.AddComponent<CarCollision>();
		// Each of the truck's three child colliders can be named as the truck's own collider in a
		// hit command; only FireTruckBody carries the body tag.
		Make("FireTruckBody", truck, tag: "body").AddComponent<Collider>();
		Make("ambulancebody", truck).AddComponent<Collider>();
		Make("Chassis", truck).AddComponent<Collider>();
		fire.wheels = Wheels(truck, "Truck");
		fire.tyre = new Transform[4];
		// Tyre i is a child of wheel i, so the tyres follow the Wheels order.
		for (int i = 0; i < 4; i++) fire.tyre[i] = Make("Tyre" + i, fire.wheels[i].gameObject).transform;
		fire.frdisks = new[] { Make("DiscLeft", fire.wheels[0].gameObject).transform, Make("DiscRight", fire.wheels[1].gameObject).transform };
		fire.ExtraRearWheels = new Transform[0];
		fire.ForwardGear = input.ForwardGear;
		fire.ReverseGear = input.ReverseGear;
		fire.GearRenderer = Make("TruckGear", controls).AddComponent<Image>();
		fire.GearRenderer.sprite = fire.ForwardGear;
		Make("StopSign", x: -20, z: 20, tag: "stop").AddComponent<Collider>();
		Make("Ground", y: -1, tag: "terrain").AddComponent<Collider>();
		Make("Wall", x: -30).AddComponent<Collider>();
		Make("Water", x: -20, y: -1, z: 50).AddComponent<Collider>().gameObject.AddComponent<Drowned>();

		// Max on foot; the citizens walk to and fro between two waypoints, citizen1 in front of him.
		Joystick joystick = Make("Joystick", controls).AddComponent<Joystick>();
		GameObject max = Make("Max");
		max.AddComponent<CharacterController>();
		// The indexer creates the clip's state on first use, so this makes Animation3 last 0.5 s
		// whenever it is played.
		max.AddComponent<Animation>()["Animation3"].length = 0.5f;
		max.AddComponent<AudioSource>();
		MaxController player = max.AddComponent<MaxController>();
		player.joystick = joystick;
		Make("middle", max, y: 1);
		player.cashFall = Make("Cash", hud, false);
		player.cashFall.AddComponent<Animation>()["coinAnimation"].length = 1;
		for (int i = 1; i <= 5; i++) {
			// citizen1 stands at x 0, just in front of Max at the origin; the others at 4i + 8, so
			// 16, 20, 24 and 28.
			float x = i == 1 ? 0 : 4 * i + 8;
			GameObject citizen = Make("citizen" + i, x: x, y: 1, z: 6);
			citizen.AddComponent<CharacterController>();
			citizen.AddComponent<Animation>();
			CharactersScript walker = citizen.AddComponent<CharactersScript>();
			// Each citizen's two waypoints share its x, at z 12 and 2, on either side of its start
			// at z 6.
			walker.charcterTargets = new[] { Make("Waypoint" + i + "a", x: x, y: 1, z: 12), Make("Waypoint" + i + "b", x: x, y: 1, z: 2) };
			// The walking speed is private, so it is set through reflection, given as the float 1.
			typeof(CharactersScript).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(walker, 1f);
			// MaxController's public fields citizen1Dead to citizen5Dead each get a hidden
			// top-level object of the same name.
			typeof(MaxController).GetField("citizen" + i + "Dead").SetValue(player, Make("citizen" + i + "Dead", active: false));
		}

		// The school-van run: a student at each stop, the trigger moving on to the next spot.
		GameObject parking = Make("Parking", x: 20, z: 30);
		parking.AddComponent<Collider>();
		Parking park = parking.AddComponent<Parking>();
		park.controls = controls;
		park.van = car;
		park.dropScene = drop;
		park.students = new StudentMovement[2];
		park.parkingPositions = new Transform[3];
		// The spots lie along x 20 at z 30, 60 and 90.
		for (int i = 0; i < 3; i++) park.parkingPositions[i] = Make("ParkingSpot" + (i + 1), x: 20, z: 30 * (i + 1)).transform;
		for (int i = 0; i < 2; i++) {
			// The two students wait hidden at x 22, beside the first two spots at z 30 and 60.
			GameObject student = Make("Student" + (i + 1), active: false, x: 22, z: 30 * (i + 1));
			student.AddComponent<CharacterController>();
			student.AddComponent<Animation>();
			park.students[i] = student.AddComponent<StudentMovement>();
		}
		Make("endingCamPosition", x: 20, y: 10, z: 100);
		// The student group is active only in the drop scene, where the camera follows it instead
		// of the van.
		park.studentGroup = Make("StudentGroup", active: drop, x: 22, z: 5);
		if (drop) follow.target = park.studentGroup.transform;
		input.parkedVan = park;
		// The arrow rides 3 above the van and is aimed at the Parking object's transform.
		Make("Arrow", van, y: 3).AddComponent<ArrowLook>().target = parking.transform;
	}

	/// <summary>Front left, front right, rear left, rear right, each with a WheelCollider.</summary>
	static Transform[] Wheels(GameObject car, string name) {
		Transform[] wheels = new Transform[4];
		string[] places = { "FrontLeft", "FrontRight", "RearLeft", "RearRight" };
		for (int i = 0; i < 4; i++) {
			// Even indices go left at x -1 and odd ones right at 1; the first two are front at z
			// 1.5, so RearLeft, i = 2, sits at (-1, 0, -1.5).
			wheels[i] = Make(name + places[i], car, x: i % 2 == 0 ? -1 : 1, z: i < 2 ? 1.5f : -1.5f).transform;
			wheels[i].gameObject.AddComponent<WheelCollider>();
		}
		return wheels;
	}
}
