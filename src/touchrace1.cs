using UnityEngine;

public class touchrace1 : MonoBehaviour {

	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

				if (PlayerPrefs.GetFloat ("speed") <= 1) {
						PlayerPrefs.SetFloat ("speed", PlayerPrefs.GetFloat ("speed") + 0.01f);
				}
	}
}
