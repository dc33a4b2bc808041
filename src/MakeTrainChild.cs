using UnityEngine;

public class MakeTrainChild : MonoBehaviour
{
    public GameObject train;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other) {
        if (other.collider.tag == "carrier") {
        }
    }
}
