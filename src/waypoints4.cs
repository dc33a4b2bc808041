/*
 * Moves an object through the children of next0, next and next1 in a repeating cycle, rotating
 * toward the current child and translating along its forward axis in LateUpdate. Each frame a ray
 * is cast forward from 0.3 units up. A hit on a blocking tag or name sets drag instead of moving.
 * Otherwise movement goes ahead while the "pausemenu" preference is 0. Triggers advance to the
 * next child, or change chain at the last one. A collision with "stopSign" stores "Crash" under
 * "GameOver" and loads "Game Over".
 */
using UnityEngine;

public class waypoints4 : MonoBehaviour {
	
	public float speed = 2.0f;
	private float inc = 0.3f;
	private int pathCounter;
	/// <summary>
	/// Index of the target child to steer toward, reset to 0 whenever the chain changes.
	/// </summary>
	public int waypoint3;
	
	private Transform target;
	
	public Transform next0;
	public Transform next;
	public Transform next1;
	
	public float brake;
	
	public Quaternion rotation; 
	public Transform temp;
	
	//raycast
	RaycastHit hit;
	//raytracing  
	public Vector3 fwd;
	
	void Awake(){
		target = next0;
	}
	
	void OnCollisionEnter(Collision col)
	{
		
		if (col.collider.tag == "stopSign"){
			PlayerPrefs.SetString("GameOver", "Crash");
			Application.LoadLevel("Game Over");
		}
		
	}
	
	void LateUpdate () {
		speed = PlayerPrefs.GetFloat("speed");
		//raytracing 
		fwd = transform.TransformDirection (transform.forward);
		//where car is moving towards
		temp = target.GetChild (waypoint3).transform;
		if(Physics.Raycast(transform.position + Vector3.up * inc, transform.forward, out hit, 500)){
			//hit to other vehicles stop - true
			//detects walls & other vehicles
			if (hit.collider.tag == "Collider" || (hit.collider.tag == "Traffic" ||hit.collider.tag == "truck" || hit.collider.tag == "back" || hit.collider.name == "polySurface5" || 
			                                       hit.collider.name == "polySurface26" || hit.collider.name == "polySurface6" || hit.collider.name == "apolySurface27")){
				Debug.Log (hit.collider.gameObject.name);
				//car will not move at all
				move (false);
				
			}
			else if (PlayerPrefs.GetInt("pausemenu") == 0){
				move (true);
				
			}
			else{
				
			}
			
		}
		else if (PlayerPrefs.GetInt("pausemenu") == 0){
			move (true);
		}
		else{
			
		}
		
	}
	
	
	void OnTriggerEnter(Collider col){
		
		if(col.collider.gameObject == target.GetChild(target.childCount-1).gameObject){
			//car has reached the last waypoint of the current path
			pathCounter += 1;
			
			if(pathCounter == 1){
				target = next;
			}
			else if(pathCounter == 2){
				target = next1;
			}
			else{
				target = next0;
				pathCounter = 0;
			}
			
			waypoint3 = 0;
			
		}
		//skip turn indicators and signs
		else if(	col.collider.tag != "indi" && col.collider.tag != "indi2" &&
		   col.collider.tag != "indi3" && col.collider.tag != "indi4" &&
		   col.collider.tag != "indi5" && col.collider.tag != "indi6" &&
		   col.collider.tag != "indi7" && col.collider.tag != "sign"){
			
			waypoint3 += 1;
			
		}
		
		
	}
	
	void move(bool move){	
		if (move){
			rotation = Quaternion.LookRotation(temp.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 5);
			transform.Translate(0,0, (speed * Time.deltaTime)); 
		}
		else{
			// Sets drag 5 to slow the Rigidbody, and brake holds four times its mass.
			brake = GetComponent<Rigidbody>().mass * 4;
			GetComponent<Rigidbody>().drag = 5;
		}
	}
	
}
