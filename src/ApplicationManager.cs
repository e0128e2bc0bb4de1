/*
 * Closes the application, for use as a UI button handler.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour {
	public void Quit() {
		Application.Quit();
	}
}
