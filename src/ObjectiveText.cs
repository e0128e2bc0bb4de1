/*
 * Types the current level's objective into a text field one character every 0.1 seconds. It shows
 * the OK button one second after the text finishes or after the component is disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ObjectiveText : MonoBehaviour {
	private string[] objectives;
	public Text objtext;
	string objective;
	// Use this for initialization
	public GameObject help,okButton;
	void Start () 
	{
		objectives = new string[] 
		{//use "\n" for new line
			"The City Heights, Western Town is on fire, please help.",
			"New Euro Tower, 3rd floor is on fire, please reach us.",
			"My Car is burning on Bridge Road near The Country Bank.",
			"25 Middle town is on fire, please help.",
			"Help! Help! Brown's Business Center is on Fire.",
			"We are burning in 30D, Town Hall, please save us.",
			"Got a car accident & FIre on Eastern Bridge Road",
			"Fire! Fire! Please save my house 113H Garden Town.",
			"Hey please, Blue Mall is on Fire",
			"Aah! Save us from burnnig, 46, N block Modern Town."
		};
		// Level scenes start at build index 4, so scene 4 reads entry 0, and the ten entries cover
		// scenes 4 to 13.
		objective = objectives[Application.loadedLevel -4];
		counter = 0;
		StartCoroutine(delaytext());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	int counter;
	IEnumerator delaytext()
	{
		yield return new WaitForSeconds(0.1f);
		if(counter < objective.Length && this.enabled)
		{
			// Text is appended to whatever objtext already shows, and each call starts a fresh
			// coroutine for the next character.
			objtext.text = objtext.text + objective[counter];
			counter++;
			StartCoroutine(delaytext());
		}
		else{
			StartCoroutine("delayfordisappear");}
	}
	IEnumerator delayfordisappear(){	
		yield return new WaitForSeconds(1f);
		okButton.SetActive(true);}
	
}
