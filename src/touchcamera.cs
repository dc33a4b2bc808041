/*
 * Runs the camera-switch button. A touch that begins on this object dims it and records its finger
 * id. When that finger ends, the sprite is restored and the stored cam value steps 0→1→2→3→4→5→0.
 * A canceled touch only clears the id: cam stays the same and the sprite stays dimmed. Stored cam
 * values outside 0–5 are never changed.
 */
using UnityEngine;

public class touchcamera : MonoBehaviour {

	// Use this for initialization
	public Camera Camra;
	RaycastHit hit;
	Ray myRay;
	public Touch touch;
	int myTouchIndex;
	int fingerId = -1;
	public AudioClip adio;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		for (int i = 0; i < Input.touchCount; i++) 
		{
			touch = Input.GetTouch(i);
			
				// The raycast is done only on Began, so the release counts wherever the finger
				// lifts.
				if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				myRay = Camra.ScreenPointToRay (touch.position);
				if (Physics.Raycast (myRay, out hit) && hit.collider.gameObject ==this.gameObject) {
				fingerId = touch.fingerId;
				GetComponent<SpriteRenderer>().color= new Color(1f, 1f, 1f, 0.3f);
			}
			}
			if (Input.GetTouch (i).phase == TouchPhase.Canceled && touch.fingerId == fingerId) {
				fingerId = -1;
			}
			if (Input.GetTouch (i).phase == TouchPhase.Ended && touch.fingerId == fingerId) {
				fingerId = -1;
				GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				if(PlayerPrefs.GetInt("cam") == 0)
					{
							PlayerPrefs.SetInt("cam",1);
					}
				else if(PlayerPrefs.GetInt ("cam") == 1)
					{
							PlayerPrefs.SetInt("cam",2);	
					}
				else if(PlayerPrefs.GetInt ("cam") == 2)
					{
							PlayerPrefs.SetInt("cam",3);	
					}
				else if(PlayerPrefs.GetInt ("cam") == 3)
					{
							PlayerPrefs.SetInt("cam",4);
					}
				else if(PlayerPrefs.GetInt ("cam") == 4)
					{
							PlayerPrefs.SetInt("cam",5);
					}
				else if(PlayerPrefs.GetInt ("cam") == 5)
					{
							PlayerPrefs.SetInt("cam",0);
					}
			
				}

			
		}
	
		}
}
