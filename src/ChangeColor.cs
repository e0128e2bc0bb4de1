using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler {
	void OnEnable () {

	}

	public void SetRed(float value) {
		OnValueChanged(value, 0);
	}

	public void SetGreen(float value) {
		OnValueChanged(value, 1);
	}

	public void SetBlue(float value) {
		OnValueChanged(value, 2);
	}

	/// <summary>
	/// channel indexes the Color struct: 0 is red, 1 green, 2 blue. A Renderer takes priority over
	/// a Light. If the object has neither, a white color is changed and then discarded.
	/// </summary>
	public void OnValueChanged(float value, int channel) {
		Color obj_color = Color.white;

		// Check if the material color should be set
		if (GetComponent<Renderer>() != null) {
			obj_color = GetComponent<Renderer>().material.color;
		}

		// Otherwise use the light color
		else if (GetComponent<Light>() != null) {
			obj_color = GetComponent<Light>().color;
		}

		// Change the color depending on the channel(Red = 0, Green = 1, Blue = 2)
		obj_color[channel] = value;

		// Apply the changes of the color
		if (GetComponent<Renderer>() != null) {
			GetComponent<Renderer>().material.color = obj_color;
		}

		else if (GetComponent<Light>() != null) {
			GetComponent<Light>().color = obj_color;
		}
	}

	/// <summary>
	/// Sets a random opaque colour on each click. Receiving clicks needs an EventSystem and a
	/// raycaster in the scene.
	/// </summary>
	public void OnPointerClick (PointerEventData data) {
		if (GetComponent<Renderer>() != null) {
			GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1);
		} else if (GetComponent<Light>() != null) {
			GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1);
		}
	}
}
