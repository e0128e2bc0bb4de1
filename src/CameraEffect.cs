/*
 * Drifts the object slowly in one of four directions and shows a random sprite drawn from the
 * first four entries of sprites, so the array needs at least four. Every 4 seconds Direction
 * advances effectnumber through 0→1→2→3→0, which gives right, left, down and up.
 */
using System.Collections;
using UnityEngine;

public class CameraEffect : MonoBehaviour {
	public SpriteRenderer sr;
	public Sprite[] sprites;
	int effectnumber;
	Vector3 direction;

	void Start () {
		StartCoroutine(Direction());
		direction = transform.right;
		effectnumber = 0;
		sr.sprite = sprites[Random.Range(0,4)];	

	}
	
	void Update () {
		if(sr == null){
			return;
		}

		transform.position += direction*0.2f*Time.deltaTime;
	}

	/// <summary>
	/// Reschedules itself by starting a new coroutine at the end instead of looping, so one chain
	/// of 4-second steps keeps running.
	/// </summary>
	IEnumerator Direction() {
		yield return new WaitForSeconds(4);
		if(effectnumber == 3) {
			effectnumber = 0;
		}
		else {
			effectnumber++; 
		}

		switch(effectnumber) {
		case 0: direction = transform.right; sr.sprite = sprites[Random.Range(0,4)]; break;
		case 1: direction = -transform.right;sr.sprite = sprites[Random.Range(0,4)]; break;
		case 2: direction = -transform.up;	sr.sprite = sprites[Random.Range(0,4)]; break;
		case 3: direction = transform.up;	sr.sprite = sprites[Random.Range(0,4)]; break;
		}
		StartCoroutine(Direction());
	}

}
