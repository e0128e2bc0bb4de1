/*
 * Runs the level flow: time stays frozen until hideObjective, a Timer runs for each level, and it
 * handles pause and resume, scene loads, game over, score, horn and lights. The static IsGameOver
 * and IsGamePaused flags are read by other scripts. Those scripts report the end of play through
 * GameOverMessage: 1 means a win, 2 means time is up, and 3 means a crash.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public GameObject PauseButton;
	public GameObject PauseDialoge;
	public GameObject GameControls;
	public GameObject TimeGameOver;
	public GameObject ScoreGameOver;
	public GameObject GameOverDialoge;
	public GameObject distance;
	public GameObject GameOverImage;
	public static bool IsGamePaused;
	public GameObject Nextbutton;
	public static bool IsGameOver;
	Sprite crashed;
	Sprite timesUp;
	Button pausebutton;
	Timer timer;
	public static int[] TimerPerlevel;
	AudioSource audiosource;
	AudioClip win;
	AudioClip failed;
	bool showads;
	
	public GameObject objective;
	public static bool  showSteering;
	
	float vanDist;
	
	void Start () {
		// The level starts frozen; hideObjective sets the time scale back to 1 once the player
		// closes the objective panel.
		Time.timeScale = 0;
		showSteering = false;
		objective = GameObject.Find ("Objective");

		crashed = Resources.Load<Sprite>("Dialogs/car-crashed");
		timesUp = Resources.Load<Sprite>("Dialogs/TIMES-UP");
		audiosource = transform.gameObject.AddComponent<AudioSource>();
		audiosource.rolloffMode = AudioRolloffMode.Linear;
		hornSound = Resources.Load<AudioClip>("Sounds/hornSound");

		win = Resources.Load<AudioClip>("Sounds/mission_complete");

		failed = Resources.Load<AudioClip>("Sounds/fail");
		clickSound = Resources.Load<AudioClip>("Sounds/click");
		IsGameOver = false;
		IsGamePaused = false;
		pausebutton = PauseButton.GetComponent<Button>();

		timer = new GameObject("Timer").AddComponent<Timer>();
		TimerPerlevel = new int[]{150,150,150,150,150,150,150,150,150,150,150,150,150,150,150};
		// Scene index minus 4 picks the entry, so scene 4 uses index 0 and gets 150 seconds. A
		// scene below 4 or above 18 falls outside the 15 entries.
		createTimer(TimerPerlevel[Application.loadedLevel - 4]);

		if(Application.platform == RuntimePlatform.Android) {
			AdsTest.ShowLeadboltAudioAD();
		}
	}
	
	
	public void PauseGame()
	{
		audio.PlayOneShot (clickSound);
		// Pause is ignored once the game is over or already paused, and the click still plays.
		if (!IsGameOver && !IsGamePaused)
		{
			IsGamePaused = true;
			PauseDialoge.SetActive (true);
			Time.timeScale = 0;
		}
	}
	
	public void ResumeGame()
	{
		audio.PlayOneShot (clickSound);
		IsGamePaused = false;
		PauseDialoge.SetActive (false);
		Time.timeScale = 1;
	}
	public void RestartGame() {
		if(Application.platform == RuntimePlatform.Android) {
			AdsTest.ShowLeadboltIntertestial();
		}
		audio.PlayOneShot (clickSound);
		Time.timeScale = 1;
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before every
		// load; otherwise the new scene would start frozen.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void NextButton() {
		audio.PlayOneShot (clickSound);
		if(Application.platform == RuntimePlatform.Android) {
			AdsTest.ShowLeadboltIntertestial();
		}
		Time.timeScale =1;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	public void MainMenuButton() {
		
		audio.PlayOneShot (clickSound);
		Time.timeScale = 1;
		Application.LoadLevel(1);
	}

	Timer createTimer( int time) {
		 timer.SetTimeDuration(time);
		 timer.Start();
	     return timer;
	 	 }
	
	public void GameOverMessage(int messageID) {

		// Game overs alternate ads: with ads_vid at 0 the Unity ad is shown and the flag set to 1,
		// and the next game over shows Chartboost and sets it back. This runs before the ID
		// checks, so every call shows an ad.
		if(PlayerPrefs.GetInt("ads_vid") == 0) {
			StartCoroutine(AdsTest.displayunityads());
			PlayerPrefs.SetInt("ads_vid",1);
		}
		else {
			AdsTest.ShowChatboost();
			PlayerPrefs.SetInt("ads_vid",0);

		}
		// Each outcome branch does the same things: it marks game over, freezes time, pauses the
		// timer, shows the dialog, hides the controls and deactivates the object named "van". Only
		// the sound and the sprite differ.
		if (messageID == 1)
		{
			IsGameOver = true;
			Time.timeScale = 0;
			timer.pause();
			Createdialoge(null);
			audio.PlayOneShot(win);
			GameControls.SetActive(false);
			showads = false;
			GameObject.Find("van").SetActive(false);
		}
		
		if (messageID == 2) {

			audio.PlayOneShot (failed);
			IsGameOver = true;
			Time.timeScale = 0;
			timer.pause();
			Createdialoge(timesUp);
			GameControls.SetActive(false);
			showads = false;
			GameObject.Find ("van").SetActive (false);
		}
		
		if (messageID == 3)  {
			audio.PlayOneShot (failed);
			IsGameOver = true;
			Time.timeScale = 0;
			timer.pause();
			Createdialoge(crashed);
			GameControls.SetActive(false);
			showads = false;
			GameObject.Find ("van").SetActive (false);
		}
		
	}

	void Createdialoge(Sprite image) {
		if(image == null) {
			GameOverDialoge.SetActive(true);
			// Saved seconds are split into minutes and seconds without zero padding, so 125 shows
			// as "2 : 5".
			int played = PlayerPrefs.GetInt("Seconds");
			int minutes = played/60;
			int seconds = played%60;
			TimeGameOver.GetComponent<Text>().text = minutes.ToString() + " : " + seconds.ToString();
			distance.GetComponent<Text>().text = Parking.dist.ToString("F2") +"Km";
			ScoreGameOver.GetComponent<Text>().text = ScoreCalculator().ToString();
			// "levels" holds the highest unlocked level, where level = scene − 3. Winning scene 4
			// with levels at 1 passes 1 ≤ 1 and stores 2. Replaying an older level leaves it
			// unchanged.
			if(PlayerPrefs.GetInt("levels",1) <= Application.loadedLevel - 3) {
				PlayerPrefs.SetInt("levels",Application.loadedLevel - 3 + 1);
			}
			// The Next button appears only after wins in scenes below 13.
			if(Application.loadedLevel < 13) {
				Nextbutton.SetActive(true);
			}
			else {
				Nextbutton.SetActive(false);
			}
		}
		else {
			GameOverDialoge.SetActive(true);
			int played = PlayerPrefs.GetInt("Seconds");
			int minutes = played/60;
			int seconds = played%60;
			TimeGameOver.GetComponent<Text>().text = minutes.ToString() + " : " + seconds.ToString();
			distance.GetComponent<Text>().text = Parking.dist.ToString("F2") +"Km";
			// Failures show the stored score as it is; only the win path adds to it through
			// ScoreCalculator.
			ScoreGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
			GameOverImage.GetComponent<Image>().sprite = image;
			Nextbutton.SetActive(false);
		}

	}
	
	int ScoreCalculator() {
		// Each win adds 1000 to the stored score, so 0 becomes 1000 and 1000 becomes 2000.
		int score = (PlayerPrefs.GetInt("Score") == 0)?1000:  PlayerPrefs.GetInt("Score") +1000;
		PlayerPrefs.SetInt("Score",score);
		return score;
	}

	/// <summary>
	/// Closing the objective starts play: it shows the steering and unfreezes time.
	/// </summary>
	public void hideObjective(){
		audio.PlayOneShot (clickSound);
		objective.SetActive (false);
		showSteering = true;
		Time.timeScale = 1f;
	}
	
	AudioClip hornSound;
	AudioClip clickSound;
	public Image lightButton;
	bool lights;
	public Sprite lightsOn;
	public Sprite lightsOff;
	public GameObject directionalLights;
	
	public void horn(){
		audio.PlayOneShot (hornSound);
	}

	public void lightsSwitch(){
		audio.PlayOneShot (clickSound);
		// The lights flag works opposite to the scene object: switching lights "on" deactivates
		// directionalLights.
		if (!lights) {
			lights = true;
			lightButton.sprite = lightsOn;
			directionalLights.SetActive (false);
		} else {
			lights = false;
			lightButton.sprite = lightsOff;
			directionalLights.SetActive (true);
		}
	}
	
}
