/*
 * This makes a touch button act as the accelerator. A touch that begins over this object's
 * collider records its finger, dims the sprite to 30% alpha, and sets DriveScript's raceOn and
 * accelerator. When that same finger ends or is cancelled, it restores the sprite and clears both
 * values. Vehicle is hidden in the inspector and must be assigned before Start, which reads its
 * DriveScript.
 */
using UnityEngine;

public class RaceOn : MonoBehaviour
{
    public Camera Camra;
    private RaycastHit hit;
    private Ray myRay;
    public Touch touch;
    private int myTouchIndex;
    /// <summary>
    /// -1 marks that no finger is holding the button.
    /// </summary>
    private int fingerId = -1;
    [HideInInspector]
    public GameObject Vehicle;
    [HideInInspector]
    public DriveScript driveScript;

    // Use this for initialization
    void Start()
    {
        driveScript = Vehicle.GetComponent<DriveScript>();
    }

    // Update is called once per frame
    void Update()
    {

        for (int i = 0; i < Input.touchCount; i++)
        {
            touch = Input.GetTouch(i);
            myRay = Camra.ScreenPointToRay(touch.position);

            if (Physics.Raycast(myRay, out hit))
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (hit.collider.gameObject == gameObject)
                    {
                        fingerId = touch.fingerId;
                        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
                        driveScript.raceOn = true;
                        driveScript.accelerator = 1;
                    }
                }
            }

            // The release check runs whether or not the ray hits anything, so a finger that slides
            // off the button and lifts still releases it.
            if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
            {
                // Only the finger that pressed the button releases it. Another finger lifting
                // elsewhere leaves the accelerator on.
                if (touch.fingerId == fingerId)
                {
                    fingerId = -1;
                    gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                    driveScript.accelerator = 0;
                    driveScript.raceOn = false;
                }
            }
        }
    }
}
