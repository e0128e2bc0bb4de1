using UnityEngine;

/// <summary>
/// Sizes on the GUI are laid out for an 800 × 480 screen and scaled to the real one.
/// </summary>
public class Utils {

	public static float getX(float x) {
		return x * Screen.width / 800f;
	}

	public static float getY(float y) {
		return y * Screen.height / 480f;
	}
}
