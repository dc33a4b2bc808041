/*
 * Runs the throttle button, mirroring the brake button per Vehicle value. For Vehicle 1, holding a
 * touch still on this object raises the cab1 engine pitch and the stored speed. For Vehicle above
 * 1, a press sends accelerator 1 to the vehicle's DriveScript. Every frame it first checks for a
 * crash: a stored speed at or below 0 while walk is 0 stores GameOver as "Crash" and loads the
 * Game Over scene.
 */
using UnityEngine;

public class touchrace : MonoBehaviour {

	// Use this for initialization
	public Camera Camra;
	RaycastHit hit;
	Ray myRay;
	public Touch touch;
	GameObject engine;
	int myTouchIndex;
	int fingerId = -1;
	public AudioClip adio;
	[HideInInspector]
	public DriveScript driveScript;
	private GameObject Vehicle;
	void Start () {
		// The engine sound object is found once here. Only the Vehicle 1 branch changes its pitch.
		engine = GameObject.Find("cab1");
		Vehicles();
	}
	
	// Update is called once per frame
	void Update () {
		Vehicles();
		// Runs before any input is read, so speed must already be above 0 when this script first
		// updates, or the scene changes at once.
		if (PlayerPrefs.GetFloat ("speed") <= 0 && PlayerPrefs.GetInt("walk")==0) {
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
				}
		if(PlayerPrefs.GetInt("Vehicle") == 1)
		{
				for (int i = 0; i < Input.touchCount; i++) 
		{
			touch = Input.GetTouch(i);
			if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == fingerId) fingerId = -1;
				myRay = Camra.ScreenPointToRay (touch.position);
			if (Physics.Raycast (myRay, out hit)) {
				if(Input.GetTouch(i).phase == TouchPhase.Began && hit.collider.gameObject ==this.gameObject)
			{
				// GameObject.Find only sees active objects, so this hides Parking on the first
				// press and does nothing afterward.
				if (GameObject.Find("Parking")) GameObject.Find("Parking").SetActive(false);
				
				GetComponent<SpriteRenderer>().color= new Color(1f, 1f, 1f, 0.3f);
			
				}
			if (Input.GetTouch (i).phase == TouchPhase.Stationary && hit.collider.gameObject ==this.gameObject) {
				
				GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.3f);
				// Pitch climbs 0.001 per held frame up to about 1. From 0.2, that takes about 800
				// frames.
				if (engine.GetComponent<AudioSource> ().pitch < 1) {
					engine.GetComponent<AudioSource>().pitch = engine.GetComponent<AudioSource>().pitch + 0.001f;
			
				}
				// Speed grows 0.01 per held frame while it is at or below 15, so it can stop just
				// above 15 (15.00 becomes 15.01).
				if(PlayerPrefs.GetFloat ("speed") <= 15)
				{
					PlayerPrefs.SetFloat("speed",PlayerPrefs.GetFloat("speed") + 0.01f);
				}
							
				}
			if (Input.GetTouch (i).phase == TouchPhase.Ended && hit.collider.gameObject ==this.gameObject) {

			
				GetComponent<SpriteRenderer>().color= new Color(1f, 1f, 1f, 1f);
			
				}

			if (Input.GetTouch (i).phase == TouchPhase.Canceled && hit.collider.gameObject ==this.gameObject) {

			
				GetComponent<SpriteRenderer>().color= new Color(1f, 1f, 1f, 1f);
			
				}

			}
		}
		}
		 else if(PlayerPrefs.GetInt("Vehicle") > 1)
		{
			for (int i = 0; i < Input.touchCount; i++) 
		{
			touch = Input.GetTouch(i);
			
				myRay = Camra.ScreenPointToRay (touch.position);
			if (Physics.Raycast (myRay, out hit)) {
				if(Input.GetTouch(i).phase == TouchPhase.Began && hit.collider.gameObject ==this.gameObject)
			{
				// Stores the finger id so that only that finger's release cuts the throttle.
				fingerId = touch.fingerId;
				driveScript.engineStart=1f;
				driveScript. raceOn= true;
								
								driveScript.accelerator = 1;
								GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.3f);
			}
				}
			
				// Checked outside the raycast, so lifting the finger anywhere releases the
				// throttle and clears raceOn.
				if ((Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) && touch.fingerId == fingerId) {
								fingerId = -1;
								GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
								driveScript.accelerator = 0;
								driveScript. raceOn= false;
						}

			}
		}
}

	/// <summary>
	/// Uses the same Vehicle-to-name mapping as the brake button. Both buttons must agree on these
	/// object names to drive the same DriveScript.
	/// </summary>
	void Vehicles()
	{
		if(PlayerPrefs.GetInt("Vehicle") == 2)
		{
			
			Vehicle = GameObject.Find("Passied");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 3)
		{
			
			Vehicle = GameObject.Find("Lolvo");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 4)
		{
			
			Vehicle = GameObject.Find("Lingo");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 5)
		{
			
			Vehicle = GameObject.Find("Van");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 6)
		{
			
			Vehicle = GameObject.Find("Tractor");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 7)
		{
			
			Vehicle = GameObject.Find("QuadBike");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 8)
		{
			
			Vehicle = GameObject.Find("Truck");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
		if(PlayerPrefs.GetInt("Vehicle") == 9)
		{
			
			Vehicle = GameObject.Find("SUV");
			
			driveScript = Vehicle.GetComponent<DriveScript>();
		}
	}
}
