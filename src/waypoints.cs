/*
 * Moves this object along ordered chains of waypoint Transforms and drives checkpoint,
 * signal-light and level-end logic, all coordinated through PlayerPrefs keys that other scripts
 * also read and write. Each LateUpdate reads "speed", picks the current child of the active path,
 * casts a ray forward, and then either steers toward that child or raises Rigidbody drag when a
 * blocking collider is ahead. Trigger entries advance the waypoint index, and reaching a path's
 * last child rotates the active path through next0, next and next1. Tagged checkpoint triggers
 * update shared counters, show changebtn through checkLevels on entry, and can end the game
 * through seeLevels on exit.
 */
using UnityEngine;
public class waypoints : MonoBehaviour
{
	public float speed = 2.0f;
	/// <summary>
	/// Added to the ray origin in LateUpdate, so the ray starts 0.3 units above the pivot.
	/// </summary>
	private float inc = 0.3f;
	
	/// <summary>
	/// Counts finished paths: 0 means next0 is active, 1 means next, 2 means next1; the third
	/// finish wraps it back to 0.
	/// </summary>
	int pathCounter;
	/// <summary>
	/// Child index into target for the waypoint being steered toward; it must stay below
	/// target.childCount, because GetChild throws for an out-of-range index.
	/// </summary>
	public int waypoint;
	
	/// <summary>
	/// Parent of the active path; its children are the waypoints in order, and reaching its last
	/// child ends the path.
	/// </summary>
	private Transform target;
	public Transform next0;
	public Transform next;
	public Transform next1;
	
	public float brake;
	public Quaternion rotation;
	public Transform temp;
	
	/// <summary>
	/// Each signal needs at least four children with a Light; LateUpdate toggles children 0-1 and
	/// children 2-3 as opposing pairs.
	/// </summary>
	public GameObject[] signals;
	public Transform[] uiSprites;
	public GameObject[] platformObjects;
	GameObject score;
	/// <summary>
	/// At least two entries are required, because both are activated when "menCount" reaches 4.
	/// </summary>
	public Transform[] controls;
	RaycastHit hit;
	public Vector3 fwd;
	public GameObject changebtn;
	/// <summary>
	/// Runs before the first LateUpdate, so target is already set. Storing 0 in "speed" keeps the
	/// object still until some other script writes a speed.
	/// </summary>
	void Awake ()
	{	
		target = next0;
		score=GameObject.FindGameObjectWithTag("score");
		
		PlayerPrefs.SetFloat("speed",0);
	}
	/// <summary>
	/// Resets shared keys on each scene start. "gameC" starts at -1, so the first checkpoint entry
	/// brings it to 0.
	/// </summary>
	void Start(){
		PlayerPrefs.SetString("GameOver","0000");
		PlayerPrefs.SetInt("gameC",-1);
		
		PlayerPrefs.SetInt("menCount", 0);
		
		PlayerPrefs.SetInt("indi",0);
		
	}
	
	void  LateUpdate ()
	{
		speed=PlayerPrefs.GetFloat("speed");
		fwd = transform.TransformDirection(transform.forward);
		// Re-read every frame, so a waypoint index changed in OnTriggerEnter takes effect on the
		// next frame.
		temp=target.GetChild(waypoint).transform;
		
		// Only the nearest hit within 500 units along forward is examined, so a blocker behind a
		// non-matching collider does not stop the object.
		if (Physics.Raycast (transform.position + Vector3.up * inc, transform.forward,out hit,500.0f)) {
			// A match on any of the four tags or four collider names brakes the object whatever
			// "pausemenu" holds; any other hit allows movement only when "pausemenu" is 0.
			if (hit.collider.tag == "Collider" || hit.collider.tag == "Traffic" || hit.collider.tag == "truck" || hit.collider.tag == "back" || hit.collider.name=="polySurface5" || hit.collider.name =="polySurface26"|| hit.collider.name=="polySurface6" || hit.collider.name=="apolySurface27") {
				Debug.Log(hit.collider.gameObject.name);
				move(false);
				
			}else if(PlayerPrefs.GetInt("pausemenu")==0){
				
				
				move(true);
				
			}
			else{
				
			}
		}else{
			
			// With no hit, the object still moves only while "pausemenu" is 0; any other value
			// leaves it where it is this frame.
			if(PlayerPrefs.GetInt("pausemenu")==0){
				
				move(true);
			}
			else{
				
			}
		}
		
		
		// A "menCount" of 4 turns lights 2 and 3 on, turns lights 0 and 1 off, and enables the
		// controls. A value of 0 reverses the lights but leaves the controls untouched, and any
		// other value changes nothing.
		if(PlayerPrefs.GetInt("menCount")==4){
			for(int i=0;i<signals.Length;i++){
				signals[i].transform.GetChild(2).GetComponent<Light>().enabled=true;
				signals[i].transform.GetChild(3).GetComponent<Light>().enabled=true;
				signals[i].transform.GetChild(1).GetComponent<Light>().enabled=false;
				signals[i].transform.GetChild(0).GetComponent<Light>().enabled=false;
			}
			for(int i=0;i<2;i++){
				controls[i].gameObject.SetActive(true);
			}
			
		}
		else{
			if(PlayerPrefs.GetInt("menCount")==0){
				for(int i=0;i<signals.Length;i++){
					signals[i].transform.GetChild(1).GetComponent<Light>().enabled=true;
					signals[i].transform.GetChild(0).GetComponent<Light>().enabled=true;
					signals[i].transform.GetChild(2).GetComponent<Light>().enabled=false;
					signals[i].transform.GetChild(3).GetComponent<Light>().enabled=false;
				}
			}
			
			
		}
	}
	/// <summary>
	/// Hitting a "stopSign" collider sets the crash state, clears "menCount" and loads the "Game
	/// Over" scene.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		if(col.collider.tag=="stopSign"){
			
			PlayerPrefs.SetString("GameOver","Crash");
			PlayerPrefs.SetInt("menCount",0);
			Application.LoadLevel("Game Over");
		}
	}
	/// <summary>
	/// Leaving a checkpoint runs seeLevels while "indi" still holds the number set on entry, unless
	/// it changed in between. For example, on Level 3, entering "indi3" sets "indi" to 3 and shows
	/// changebtn, and leaving it then loads "Game Over".
	/// </summary>
	void  OnTriggerExit (Collider col)
	{
		if(col.collider.tag == "indi"){
			PlayerPrefs.SetInt("indi",1);
		}   
		
		if(col.collider.tag == "indi2" ){
			seeLevels();
		}
		if(col.collider.tag == "indi3" ){
			seeLevels();
		}
		if(col.collider.tag == "indi4" ){
			seeLevels();
		}
		if(col.collider.tag == "indi5"){
			seeLevels();
		}
		if(col.collider.tag == "indi6" ){
			seeLevels();
		}
		if(col.collider.tag == "indi7"){
			seeLevels();
		}
		
		// Passing a sign adds 200 to "TotalEarning" and plays the exit animation on the sign's
		// first child at 0.6 speed.
		if(col.collider.tag== "sign"){
			PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+200);
			
			if(Application.loadedLevelName=="Level1"){
				
			}
			col.collider.gameObject.transform.GetChild(0).transform.animation.Play("stopSignAnimation 1");
			col.collider.gameObject.transform.GetChild(0).transform.animation["stopSignAnimation 1"].speed = 0.6f;
			
		}
	}
	/// <summary>
	/// Each checkpoint tag from "indi2" to "indi7" stores its number in "indi", runs checkLevels,
	/// plays a UI animation, and increments "point" and "gameC". uiSprites needs at least seven
	/// entries: "indi2" and "indi3" use 0 and 1, while "indi4" to "indi7" use 3 to 6.
	/// </summary>
	void OnTriggerEnter (Collider col) 
	{
		if(col.collider.tag == "indi"){
			PlayerPrefs.SetInt("indi",1);
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
			
		}   
		if(col.collider.tag == "indi2" ){
			PlayerPrefs.SetInt("indi",2);
			// "indi" is stored first because checkLevels reads it.
			checkLevels();
			uiSprites[0].animation.Play();
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
		}
		if(col.collider.tag == "indi3" ){
			PlayerPrefs.SetInt("indi",3);
			checkLevels();
			uiSprites[1].animation.Play();
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
		}
		if(col.collider.tag == "indi4" ){
			PlayerPrefs.SetInt("indi",4);
			checkLevels();
			uiSprites[3].animation.Play();
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
		}
		if(col.collider.tag == "indi5"){
			PlayerPrefs.SetInt("indi",5);
			checkLevels();
			uiSprites[4].animation.Play();
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
		}
		if(col.collider.tag == "indi6" ){
			PlayerPrefs.SetInt("indi",6);
			checkLevels();
			uiSprites[5].animation.Play();
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
		}
		if(col.collider.tag == "indi7"){
			PlayerPrefs.SetInt("indi",7);
			
			checkLevels();
			uiSprites[6].animation.Play();
			PlayerPrefs.SetInt("point",PlayerPrefs.GetInt("point")+1);
			PlayerPrefs.SetInt("gameC",PlayerPrefs.GetInt("gameC")+1);
			PlayerPrefs.SetInt("walk",1);
		}
		
		if(col.collider.tag== "sign"){
			col.collider.gameObject.transform.GetChild(0).transform.animation.Play("stopSignAnimation");
			col.collider.gameObject.transform.GetChild(0).transform.animation["stopSignAnimation"].speed = 0.6f;
		}
		
		// Touching the last child of the active path switches to the next path and restarts at
		// waypoint 0. "point" is cleared only on the wrap back to next0, i.e. after next1 is
		// finished.
		if (col.collider.gameObject == target.GetChild(target.childCount-1).gameObject) {
			pathCounter++;
			if(pathCounter == 1){
				target = next;
				
			}
			else if(pathCounter==2){
				target = next1;
				
			}
			else{
				target = next0;
				PlayerPrefs.SetInt("point",0);
				
				
				pathCounter=0;
			}
			
			
			waypoint=0;
		}else{ 
			// Any other trigger counts as reaching a waypoint. Checkpoint and sign triggers are
			// excluded, so passing them does not skip a waypoint.
			if(col.collider.tag != "indi" && col.collider.tag != "indi2" &&  col.collider.tag != "indi3" && col.collider.tag != "indi4"  && col.collider.tag != "indi5" && col.collider.tag != "indi6" && col.collider.tag != "indi7" && col.collider.tag!="sign" ){
			waypoint++;}
		}
	}
	/// <summary>
	/// When moving, the object turns toward temp by the fraction deltaTime*5 of the remaining angle
	/// (about 0.083 per frame at 60 fps) and moves speed*deltaTime along its local forward. When
	/// braking, it sets Rigidbody drag to 5 and stores four times the mass in brake.
	/// </summary>
	void move(bool move){
		
		
		if(move){
			
			
			rotation=Quaternion.LookRotation(temp.position-transform.position);
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*5);
			transform.Translate(0,0,speed* Time.deltaTime);
		}
		else{
			brake=GetComponent<Rigidbody>().mass*4;
			GetComponent<Rigidbody>().drag=5.0f;
			
		}
		
	}
	/// <summary>
	/// Maps "Level" to the checkpoint that shows changebtn: levels 1-2 need 2, 3-5 need 3, 6-9 need
	/// 4, 10-13 need 5, 14-17 need 6 and 18-20 need 7. Levels outside 1-20 never match.
	/// </summary>
	public void checkLevels(){
		Debug.Log("levels");
		if((PlayerPrefs.GetInt("Level")==1 ) && PlayerPrefs.GetInt("indi")==2 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==2 ) && PlayerPrefs.GetInt("indi")==2 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==3 ) && PlayerPrefs.GetInt("indi")==3 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==4 ) && PlayerPrefs.GetInt("indi")==3 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==5 ) && PlayerPrefs.GetInt("indi")==3 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==6 ) && PlayerPrefs.GetInt("indi")==4 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==7 ) && PlayerPrefs.GetInt("indi")==4 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==8 ) && PlayerPrefs.GetInt("indi")==4 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==9 ) && PlayerPrefs.GetInt("indi")==4 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==10 ) && PlayerPrefs.GetInt("indi")==5 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==11 ) && PlayerPrefs.GetInt("indi")==5 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==12 ) && PlayerPrefs.GetInt("indi")==5 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==13 ) && PlayerPrefs.GetInt("indi")==5 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==14 ) && PlayerPrefs.GetInt("indi")==6 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==15 ) && PlayerPrefs.GetInt("indi")==6 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==16 ) && PlayerPrefs.GetInt("indi")==6 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==17 ) && PlayerPrefs.GetInt("indi")==6 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==18 ) && PlayerPrefs.GetInt("indi")==7 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==19 ) && PlayerPrefs.GetInt("indi")==7 ){
			changebtn.SetActive(true);
		}
		if((PlayerPrefs.GetInt("Level")==20 ) && PlayerPrefs.GetInt("indi")==7 ){
			changebtn.SetActive(true);
		}
	}
	/// <summary>
	/// Uses the same Level-to-checkpoint mapping as checkLevels, but a match stores "Crash" in
	/// "GameOver" and loads the "Game Over" scene.
	/// </summary>
	public void seeLevels(){
		Debug.Log("levels");
		if((PlayerPrefs.GetInt("Level")==1 ) && PlayerPrefs.GetInt("indi")==2 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==2 ) && PlayerPrefs.GetInt("indi")==2 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==3 ) && PlayerPrefs.GetInt("indi")==3 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==4 ) && PlayerPrefs.GetInt("indi")==3 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==5 ) && PlayerPrefs.GetInt("indi")==3 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==6 ) && PlayerPrefs.GetInt("indi")==4 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==7 ) && PlayerPrefs.GetInt("indi")==4 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==8 ) && PlayerPrefs.GetInt("indi")==4 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==9 ) && PlayerPrefs.GetInt("indi")==4 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==10 ) && PlayerPrefs.GetInt("indi")==5 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==11 ) && PlayerPrefs.GetInt("indi")==5 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==12 ) && PlayerPrefs.GetInt("indi")==5 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==13 ) && PlayerPrefs.GetInt("indi")==5 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==14 ) && PlayerPrefs.GetInt("indi")==6 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==15 ) && PlayerPrefs.GetInt("indi")==6 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==16 ) && PlayerPrefs.GetInt("indi")==6 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==17 ) && PlayerPrefs.GetInt("indi")==6 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==18 ) && PlayerPrefs.GetInt("indi")==7 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==19 ) && PlayerPrefs.GetInt("indi")==7 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
		if((PlayerPrefs.GetInt("Level")==20 ) && PlayerPrefs.GetInt("indi")==7 ){
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel("Game Over");
		}
	}
}
