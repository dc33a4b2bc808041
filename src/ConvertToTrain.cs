/*
 * Each frame this looks up the scene object for the vehicle chosen in the saved "Vehicle"
 * preference. When the player clicks this object's own collider, it plays the button sound and
 * releases that vehicle. The vehicle is detached from its parent, switched to non-kinematic
 * physics with gravity, and its DriveScript brake is released. On level 1 the clickable object
 * then hides itself, so the release can happen only once there.
 */
using UnityEngine;

public class ConvertToTrain : MonoBehaviour
{


    public Camera camera;
    private RaycastHit hit;
    private Ray myRay;
    private Ray mouseRay;
    public Touch touch;

    private GameObject car;

    public AudioClip btnSound;
    /// <summary>
    /// The clip is assigned once here, so the Play call in Update always uses btnSound.
    /// </summary>
    void Start() {
        audio.clip = btnSound;
    }
    void Update() {
        findCar();
        mouseRay = camera.ScreenPointToRay(Input.mousePosition);

        // All three conditions must hold: the ray hits something, the button was pressed this
        // frame, and the hit collider belongs to this object.
        if (Physics.Raycast(mouseRay, out hit) && Input.GetMouseButtonDown(0) && hit.collider.gameObject == gameObject) {
            audio.Play();
            car.transform.parent = null;
            car.rigidbody.useGravity = true;
            car.rigidbody.isKinematic = false;
            car.transform.GetComponent<DriveScript>().releaseBreak();

            // This shrinks the x scale by 0.0001 on each release, so 1 becomes 0.9999. The y and z
            // scales are kept.
            car.transform.localScale = new Vector3(car.transform.localScale.x - 0.0001f, car.transform.localScale.y, car.transform.localScale.z);

            if (PlayerPrefs.GetInt("Level") == 1) {
                gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Preference values 2 to 9 each map to one named scene object. Any other value, including the
    /// 1 that MainMenu writes, leaves car as it was.
    /// </summary>
    private void findCar() {
        if (PlayerPrefs.GetInt("Vehicle") == 2) {
            car = GameObject.Find("Passied");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3) {
            car = GameObject.Find("Lolvo");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 4) {
            car = GameObject.Find("Lingo");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 5) {
            car = GameObject.Find("Van");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 6) {
            car = GameObject.Find("Tractor");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 7) {
            car = GameObject.Find("QuadBike");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 8) {
            car = GameObject.Find("Truck");
        }
        if (PlayerPrefs.GetInt("Vehicle") == 9) {
            car = GameObject.Find("SUV");
        }
    }
}
