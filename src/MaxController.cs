/*
 * Drives a player character from an on-screen joystick and a punch button. Each frame it moves and
 * turns the CharacterController, and while a punch animation runs it casts a short ray from a
 * helper object kept one unit above the player. A ray hit on a collider named citizen1 to citizen5
 * hides that citizen, spawns its dead copy and shows a cash effect. After the coin animation's
 * length it adds score and a kill to PlayerPrefs. Movement stops whenever GameController reports
 * game over or pause.
 */
using UnityEngine;

public class MaxController : MonoBehaviour {
	
	CharacterController charactercontroller;
	Vector3 pos;
	public Joystick joystick;
	bool running;
	bool punchingBool;
	Animation anim;
	RaycastHit hit;
	
	Ray ray;
	GameObject middle;

	bool dead;
	
	public GameObject citizen1Dead;
	public GameObject citizen2Dead;
	public GameObject citizen3Dead;
	public GameObject citizen4Dead;
	public GameObject citizen5Dead;
	public GameObject cashFall;
	public GameObject cashFallPrefab;
	AudioClip coinSound;
	AudioClip deathSound;

	// Use this for initialization
	void Start () {
		coinSound = Resources.Load<AudioClip>("Sounds/coinSound");
		deathSound = Resources.Load<AudioClip>("Sounds/DeathSound");

		middle = GameObject.Find("middle");
		anim = GetComponent<Animation>();
		charactercontroller = GetComponent<CharacterController>();
		running = false;
	}
	
	// Update is called once per frame
	void Update () {	
		// The helper named middle is the ray origin, so it is moved to one unit above the player
		// before the punch check.
		middle.transform.position = new Vector3(transform.position.x,transform.position.y + 1,transform.position.z);
		if(punchingBool)
		{
			// The punch reaches as far as the drawn ray, 0.2.
			Vector3 forward = middle.transform.TransformDirection(Vector3.forward) * 0.2f ;
			Debug.DrawRay(middle.transform.position, forward, Color.green);
			ray = new Ray(middle.transform.position,forward);
			// The check repeats every frame of the punch, but a hit citizen is deactivated, so it
			// cannot be hit twice.
			if (Physics.Raycast (ray, out hit, forward.magnitude)) 
			{ 
				if(hit.collider.name =="citizen1"){
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen1Dead = Instantiate(citizen1Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen1Dead.SetActive(true);
					// Each kill schedules its own nowDestroy, so two quick kills add score twice
					// even though they share one cashFall object.
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name =="citizen2"){
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen2Dead = Instantiate(citizen2Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen2Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name =="citizen3"){
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen3Dead = Instantiate(citizen3Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen3Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name =="citizen4"){
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen4Dead = Instantiate(citizen4Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen4Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
				if(hit.collider.name =="citizen5"){
					audio.PlayOneShot(deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive(false);
					cashFall.SetActive(true);
					citizen5Dead = Instantiate(citizen5Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen5Dead.SetActive(true);
					Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
				}
			}
		}
		if(!GameController.IsGameOver && !GameController.IsGamePaused)
		{
			// The walk and run bands overlap, and the later run block wins. A y of 0.55 gives run
			// at 3.5 units per second, 0.3 gives walk at 1.5, and anything between -0.3 and 0.2
			// gives no forward step.
			if(joystick.position.y > 0.2f && joystick.position.y < 0.6f )
			{
				this.transform.animation.CrossFade("walk",0.3f);
				pos = this.transform.forward * 1.5f * Time.deltaTime;
			}
			
			if(joystick.position.y > 0.5f)
			{
				this.transform.animation.CrossFade("run",0.3f);
				pos = this.transform.forward * 3.5f * Time.deltaTime;
			}
			
			if(joystick.position.y < -0.3f)
			{
				this.transform.animation.CrossFade("walk",0.3f);
				pos = -this.transform.forward * 1.5f * Time.deltaTime;
			}
			
			// Past 0.5 either way, the player turns one degree per frame.
			if(joystick.position.x > 0.5f)
			{
				this.transform.Rotate(0,1f,0);
			}
			
			if(joystick.position.x < -0.5f)
			{
				this.transform.Rotate(0,-1f,0);
			}
			
			if(joystick.position.x < 0.1f && joystick.position.x > -0.1f && 
			   Application.platform == RuntimePlatform.Android && !animation.isPlaying)
			{
				this.transform.animation.CrossFade("idle",0.3f);
			}
			
			// pos is zeroed after each Move, so this adds a fixed 18.9 units-per-second downward
			// step each frame rather than building up speed.
			pos.y -= Time.deltaTime * 18.9f;
			charactercontroller.Move(pos);
			pos = Vector3.zero;
			
			if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				charactercontroller.Move(new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical")) * 2.5f * Time.deltaTime);
				transform.animation.Play("run");
			}
		}
	}
	
	//Punch Button Listener
	public void punching()
	{
		if(!GameController.IsGamePaused && !GameController.IsGameOver)
		{
			punchingBool = true;
			// Layer 1 puts the punch above the base walk or run animations, so it blends over them
			// instead of replacing them.
			animation["Animation3"].layer= 1;
			anim.Blend("Animation3", 1, 0.3f);
			// punchingBool stays true for the punch clip's full length, and that is the window in
			// which the ray can kill.
			Invoke("stopPunch",animation["Animation3"].length);
		}
	}
	
	void stopPunch()
	{
		punchingBool = false;
	}
	
	void nowDestroy()
	{
		addScore();
		addKills();
		audio.PlayOneShot(coinSound);
		cashFall.SetActive(false);
	}
	
	void addScore()
	{
		// Each kill adds 500 to the stored score; both counters persist across scenes and sessions
		// in PlayerPrefs.
		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") + 500);
	}
	
	void addKills()
	{
		PlayerPrefs.SetInt("kills",PlayerPrefs.GetInt("kills") + 1);
	}
}
