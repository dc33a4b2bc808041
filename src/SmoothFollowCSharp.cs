/*
 * Keeps the camera behind and above a target after each frame's movement. Yaw and height ease
 * toward the target's own at separate damping rates, the camera is placed distance units back
 * along the eased yaw at the eased height, and it is then turned to face the target. Target()
 * switches the target to its current last child.
 */
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour {

	public Transform target;
	public float distance = 6.0f;
	public float height = 1.5f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Use this for initialization
	[AddComponentMenu ("Camera-Control/Smooth Follow")]
	void Start () {}
	
	// LateUpdate is called once per frame
	void LateUpdate () {		
		if (!target) 
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// LerpAngle eases the short way around 360 degrees; at rotationDamping 3 and a 0.02 s
		// frame it closes 6% of the remaining gap.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0.0f, currentRotationAngle, 0.0f);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3 (transform.position.x,currentHeight,transform.position.z);	
		
		transform.LookAt (target);
	}
	
	public void Target(){
		target=target.GetChild(target.childCount-1);
	}
	

}
