/*
 * Collects the player's name and age through touch keyboards and copies the typed text into two
 * Text fields every frame. On OK it saves them to PlayerPrefs and tells MainMenuScene to refresh
 * its panels. Only one keyboard is tracked at a time: opening one sets the other to null, so
 * Update stops copying from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyBoardController : MonoBehaviour {

	TouchScreenKeyboard Alphbetkeyboard;
	TouchScreenKeyboard Numpadkeyboard;
	public Text inputTextField;
	public Text inputagefield;
	public string inputvalue = string.Empty;

	// Use this for initialization
	void Start () {
		inputTextField.text = inputvalue;
	}
	
	// Update is called once per frame
	void Update () {
	
			if (Alphbetkeyboard != null)
			{
		inputTextField.text = Alphbetkeyboard.text;
			}
			if (Numpadkeyboard != null)
			{
				inputagefield.text = Numpadkeyboard.text;
			}
		}


	public void Event_button_Name_handle()
	{
		Numpadkeyboard = null;
		Alphbetkeyboard = TouchScreenKeyboard.Open (string.Empty,TouchScreenKeyboardType.ASCIICapable);
	}

	public void Event_button_Age_handle()
	{
		Alphbetkeyboard = null;
		Numpadkeyboard = TouchScreenKeyboard.Open (string.Empty,TouchScreenKeyboardType.NumberPad);
	}

	public void Ok_Click()
	{
		if (IsNullOrWhiteSpace(inputTextField.text) ||IsNullOrWhiteSpace(inputagefield.text))
				return;
		
		// The age text goes through int.Parse, so it must be digits only; other text throws a
		// FormatException before anything is saved.
		PlayerPrefs.SetInt("Player_age",int.Parse(inputagefield.text));
		PlayerPrefs.SetString("Player_name",inputTextField.text);
		PlayerPrefs.SetInt("Player_data",1);


		GameObject.Find("Main Camera").GetComponent<MainMenuScene>().UpdatePanels();
	}

	/// <summary>
	/// Returns true for null, for an empty string, where the loop never runs, and for whitespace
	/// only. " a" returns false.
	/// </summary>
	public static bool IsNullOrWhiteSpace(string value)
	{
		bool foundStr = false;
		if (value == null)
			return true;
		for (int i = 0; i < value.Length; i++)
			if (!char.IsWhiteSpace(value[i])){
				foundStr = true;
				break;
			}
		if(foundStr)
		return false;
		else 
			return true;
	}
}
