/*
 * Runs the horn button. A touch that begins on this object's own collider dims the sprite, plays
 * the clip once and stores that finger's id. When the same finger ends or is canceled, the sprite
 * goes back to full opacity and the AudioSource stops. A fingerId of -1 means no finger holds the
 * horn.
 */
using UnityEngine;

public class touchHorn : MonoBehaviour {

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
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				
				myRay = Camra.ScreenPointToRay (touch.position);
				if (Physics.Raycast (myRay, out hit) ) {
					if (hit.collider.gameObject == this.gameObject) {
						fingerId = touch.fingerId;
						GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.3f);
						gameObject.GetComponent<AudioSource> ().PlayOneShot(adio);}
				
				}
				}
			
			if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
			{
			if (touch.fingerId == fingerId) {
				fingerId = -1;
						GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				GetComponent<AudioSource> ().Stop();
				}
					
			}
		}
	}
}
