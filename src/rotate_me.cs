/*
 * Each frame, turns this object about its local x axis by the stored Rotatespeed.
 */
using UnityEngine;

public class rotate_me : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {

		transform.Rotate(PlayerPrefs.GetFloat("Rotatespeed"),0, 0);
	}
}
