/*
 * Drives one waiting passenger. When walking is enabled, a passenger whose parent is named after
 * the current stop index walks toward that stop's target while the engine's speed is zero or less,
 * and idles otherwise. On reaching the trigger named inTrigger it hides itself and counts a
 * boarding; the fourth boarding adds 200 to TotalEarning and plays the score animations.
 */
using UnityEngine;

public class followTrain : MonoBehaviour {

	public GameObject[] menWalkTargets;
	public GameObject[] signals;
	public Transform uiSprite;
	private GameObject engine;
	private GameObject score;
	void Start () {
		PlayerPrefs.SetInt("point", -1);
		PlayerPrefs.SetInt("menCount", 0);
		score = GameObject.FindGameObjectWithTag("score");
		engine = GameObject.Find("cab1");
		transform.animation.Play("idle1");
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.parent.name == PlayerPrefs.GetInt("point").ToString()&& PlayerPrefs.GetInt("walk")==1){
			if(engine.GetComponent<waypoints>().speed<=0){
				transform.animation.Play("walk");
				transform.Translate(Vector3.forward * Time.deltaTime);
				transform.LookAt(menWalkTargets[PlayerPrefs.GetInt("point")].transform);
			}else{
				transform.animation.Play("idle1");
			}
		}
		
	}
	
	void OnTriggerEnter(Collider col) {
		if(col.collider.name == "inTrigger"){
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("menCount", PlayerPrefs.GetInt("menCount")+1);
			if(PlayerPrefs.GetInt("menCount")==4){
				score.transform.animation.Play("scoreAni");
				PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning")+200);
				uiSprite.animation.Play();
			}
		}
    }
	
	void OnTriggerExit(Collider col) {
    }
	}
