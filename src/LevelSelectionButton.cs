using UnityEngine;

public class LevelSelectionButton : MonoBehaviour {

    public GameObject maincamera;
    private LevelSelection levelSelectionObj;

	// Use this for initialization
	void Start () {
        levelSelectionObj = maincamera.GetComponent<LevelSelection>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GetName() {
        string name = gameObject.name;
        levelSelectionObj.LoadLevel(name);
    }
}
