/*
 * Runs the main menu. It picks the profile or menu panel from saved data, and on Android it starts
 * ad services and alternates between two ad types across visits. It also handles the play, exit,
 * rating, more-games and sound buttons, each with a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour {
	
	public GameObject Play;
	public GameObject Exit;
	GameObject Rate;
	public GameObject More;
	public Camera ControllerCamera;
	RaycastHit hit;
	public AudioClip click;
	public GameObject exitDailog, yes, no;

	public GameObject profileInfo;
	public GameObject mainmenuPanel;
	public Text Age;
	public Text Name;

	private AndroidJavaObject jo;
	private AndroidJavaClass jc;
	public Image soundButton;
	public Sprite soundOn,soundOff;
	bool muted;

	// Use this for initialization
	void Start () {
		UpdatePanels();
		click = Resources.Load<AudioClip>("Sounds/click");
		if(Application.platform == RuntimePlatform.Android)
		{
			AdsTest.InitializeUnityAds(false);
			AdsTest.InitializeAdsColony();
			AdsTest.InitializeChartboost();
			// ads_vid flips between 0 and 1 each time this scene starts, so visits alternate: 0
			// shows the first ad type and stores 1, and 1 shows the other and stores 0.
			if(PlayerPrefs.GetInt("ads_vid") == 0)
			{
				StartCoroutine(AdsTest.displayunityads());
				PlayerPrefs.SetInt("ads_vid",1);
			}
			else
			{
				StartCoroutine(AdsTest.DisplayColonyAds());
				PlayerPrefs.SetInt("ads_vid",0);
			}
		}
	}

	public void UpdatePanels()
	{
		// With no saved Player_data flag the panels stay as the scene set them; any nonzero value
		// skips the profile panel.
		if(PlayerPrefs.GetInt("Player_data") == 0)
		{
		}
		else
		{
			profileInfo.SetActive(false);
			mainmenuPanel.SetActive(true);
		}
	}
	void UpdateProfile()
	{
		Debug.Log(PlayerPrefs.GetString("Player_name"));
		Name.text = PlayerPrefs.GetString("Player_name");
		Age.text = PlayerPrefs.GetInt("Player_age").ToString();
	}
	
	// Update is called once per frame
	void Update () {}

	public void Playbutton()
	{
		// Play and more-games are ignored while the exit dialog is open, but rating still works
		// then.
		if(!exitDailog.activeSelf)
		{
			audio.PlayOneShot(click);
			Application.LoadLevel(2);
		}
	}

	public void ExitbuttonYes()
	{
		audio.PlayOneShot(click);
		Application.Quit();
	}
	public void ExitbuttonNo()
	{
		audio.PlayOneShot(click);
		exitDailog.SetActive(false);
	}

	public void rateGame()
	{
		audio.PlayOneShot(click);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.cityStunt");
	}

	public void moreGames()
	{
		if(!exitDailog.activeSelf)
		{
			audio.PlayOneShot(click);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
	}

	public void confomExit()
	{
		audio.PlayOneShot(click);
		Application.Quit();
	}

	public void SoundSwitch()
	{
		audio.PlayOneShot(click);
		// The "on" sprite is paired with volume 0.
		if(!muted)
		{
			// muted starts false, so the first press silences the main camera's AudioSource and a
			// second press restores volume 0.75.
			muted = true;
			soundButton.sprite = soundOn;
			Camera.main.GetComponent<AudioSource>().volume = 0;
		}
		else
		{
			muted = false;
			soundButton.sprite = soundOff;
			Camera.main.GetComponent<AudioSource>().volume = 0.75f;
		}
	}
	
}
