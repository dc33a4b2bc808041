using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		GoogleAnalytics.instance.LogScreen("Splash");
		
		StartCoroutine("Delay");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(10f);
		Application.LoadLevel("Main Menu");
	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
