/*
 * Handles taps on the pause button and on the gear control by raycasting each touch from Camra.
 * Start resets the stored index and gearState to 0. Each tap on the gear cycles index 0→1→2→0,
 * shows only the matching gearPositions entry and copies index into gearState. While the stored
 * change flag is 1 and Vehicle is above 4, the map camera is hidden and the wait coroutine turns
 * it back on after four seconds.
 */
using UnityEngine;
using System.Collections;

public class touchButton : MonoBehaviour {

	// Use this for initialization
	public GameObject carsrpite;
	public Camera Camra;
	public Camera mapcam;
	RaycastHit hit;
	Ray myRay;
	public Touch touch;
	public GameObject[] gearPositions;
	public GameObject pauseDialog;
	int myTouchIndex;
	public AudioClip adio;
	void Start () {
		PlayerPrefs.SetInt("gearState",0);
		PlayerPrefs.SetInt("index",0);
	}
	
	 IEnumerator wait() {
        //This is a coroutine

        //yield on a new YieldInstruction that waits for 4 seconds.
        yield return new WaitForSeconds(4);
		 mapcam.gameObject.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt("change") == 1 &&(PlayerPrefs.GetInt("Vehicle") > 4))
		{
			
			mapcam.gameObject.SetActive(false);
			StartCoroutine("wait");
		}
		for (int i = 0; i < Input.touchCount; i++) 
		{
			touch = Input.GetTouch(i);
			myRay = Camra.ScreenPointToRay(touch.position);
			if(Physics.Raycast(myRay,out hit))
			{
				if(touch.phase == TouchPhase.Began)
				{
					// A touch that begins over any collider becomes the tracked one, and only its
					// Ended phase opens the pause dialog or steps the gear.
					myTouchIndex = i;
				}
				if (myTouchIndex == i) 
				{
					if (touch.phase == TouchPhase.Ended)
					{ 
						if(hit.collider.name == "pause")
						{
							pauseDialog.SetActive(true);
							
						}
						if (hit.collider.tag == "gear")
						{
						// Steps index 0→1→2→0. A stored index outside 0–2 is left unchanged.
						if(PlayerPrefs.GetInt ("index")==0)
						{
				   				PlayerPrefs.SetInt("index",PlayerPrefs.GetInt ("index")+1);
					
						}
						else if(PlayerPrefs.GetInt ("index")==1)
						{
							PlayerPrefs.SetInt("index",2);
					
						}
						else if(PlayerPrefs.GetInt ("index")==2)
						{
							PlayerPrefs.SetInt("index",0);
						}
						setfalse();
						gearSet(PlayerPrefs.GetInt ("index"));
						gearPositions[PlayerPrefs.GetInt ("index")].SetActive(true);
		
						}
					}
				}
			}
		}
	
	}
	void setfalse()
	{
		// Expects gearPositions to hold at least three entries.
		for(int i = 0;i<3;i++)
		{
			gearPositions[i].SetActive(false);
		}
	}
	void gearSet(int indx)
		{
		
			// Mirrors index into gearState. Any other value only logs.
			switch(indx)
			{
			case 0:
				PlayerPrefs.SetInt("gearState",0);
				break;
			case 1:
				PlayerPrefs.SetInt("gearState",1);
				break;
			case 2:
				PlayerPrefs.SetInt("gearState",2);
				break;
			default:
				Debug.Log("Error");
					break;
			}
				
		}
}
