using UnityEngine;

public class Timer : MonoBehaviour {

	int duration;
	float played;
	bool running;
	bool timeUp;

	public void SetTimeDuration(int seconds) {
		duration = seconds;
	}

	// GameController starts the timer itself; the engine's own call to Start does the same again.
	public void Start () {
		running = true;
	}

	public void pause() {
		running = false;
	}

	/// <summary>
	/// Counts running time only, so it stands still while timeScale is 0. The whole seconds played
	/// are kept in "Seconds" for the game-over dialog; when the duration is used up, the time-up
	/// message (2) is sent once.
	/// </summary>
	void Update () {
		if (!running || timeUp) {
			return;
		}
		played += Time.deltaTime;
		PlayerPrefs.SetInt("Seconds", (int)played);
		if (played >= duration) {
			timeUp = true;
			GameObject.Find("Main Camera").SendMessage("GameOverMessage", 2);
		}
	}
}
