/*
 * Shows level buttons with lock overlays based on the saved unlock count, and loads a level scene
 * when an unlocked index is chosen. Level index n maps to scene n + 4.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	public Transform[] Levels;
	RaycastHit hit;
	int CurrentlevelNumber;
	int unlocklevel;

	[HideInInspector]
	public int i;
	public Transform[] locks;

	public GameObject BackButton;
	public AudioClip touch;
	public GameObject Loading;

	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android)
		{
			AdsTest.ShowAlertAd();
		}
		touch = Resources.Load<AudioClip>("Sounds/click");
		// A missing or zero count is raised to 1, so the first level is always open.
		if(PlayerPrefs.GetInt("levels",0) == 0)
		{
			PlayerPrefs.SetInt("levels",1);
		}
		unlocklevel = PlayerPrefs.GetInt("levels");
		SetLock();
	}
	
	// Update is called once per frame
	void Update () {}

	public void CheckLevelIslocked(int levelIndex)
	{
		audio.PlayOneShot(touch);
		// unlocklevel counts open levels. With 3 saved, indices 0 to 2 load, and index 0 opens
		// scene 4.
		if(levelIndex < unlocklevel)
		{
			Loading.SetActive(true);
			Application.LoadLevel(levelIndex + 4);
		}
	}
	public void SetLock()
	{
		for(int i = unlocklevel;i < locks.Length;i++)
		{
			locks [i].gameObject.SetActive(true);
		}
	}
	public void selectLevel()
	{
		for(i =0;i<Levels.Length;i++)
		{
			audio.PlayOneShot(touch);
			CheckLevelIslocked(i);
			break;
		}
	
	}
	public void backButton()
	{
		audio.PlayOneShot(touch);
		Application.LoadLevel(Application.loadedLevel -1);
	}
}
