/*
 * Drives a wheeled vehicle with Unity WheelColliders and moves a saved vehicle number between
 * scene markers. Each frame, Update casts a ray straight down from the object and reacts to the
 * tag of what it hits. It then turns throttle, steering and brake values into collider torques and
 * steer angles, and spins or turns the visual wheel transforms to match. Reaching a start or end
 * marker freezes the body as kinematic and calls checkLevels, which advances the "Vehicle"
 * PlayerPrefs entry according to the "Level" entry. Start reads that same "Vehicle" entry to pick
 * enginePower, so the driving and level logic share state only through PlayerPrefs.
 */
using System.Collections;
using UnityEngine;

public class DriveScript : MonoBehaviour {
    /// <summary>
    /// Indices 0 and 1 are steered colliders, 2 and 3 are driven colliders, 4 to 7 are transforms
    /// that spin, and 8 and 9 are transforms that turn with steering. Update reads all ten, so the
    /// array needs at least ten entries.
    /// </summary>
    public Transform[] wheels;
    public GameObject train;
    /// <summary>
    /// Multiplies the throttle in Update, so power stays 0 while this is 0. In the Windows editor
    /// the keyboard path ignores it.
    /// </summary>
    public float engineStart;
    /// <summary>
    /// Replaced in Start for saved vehicle numbers 2 to 9; any other number keeps this value.
    /// </summary>
    public float enginePower = 30f;
    public float power;
    /// <summary>
    /// Brake torque applied to all four colliders. Any value above 0 also cuts motor torque on the
    /// driven pair.
    /// </summary>
    public float brake;
    public float steer;
    /// <summary>
    /// Raw rpm of collider 2, copied each frame with no unit conversion.
    /// </summary>
    public float busSpeed;
    public float maxSteer = 25.0f;
    public bool raceOn;
    public float accelerator;
    public AudioClip crash;
    private AudioSource mAudioSource;
    private RaycastHit hit;
    private Ray myRay;
    public float divider = 10f;
    /// <summary>
    /// Written to the rigidbody every Update, so from the first frame onward it overrides the
    /// offset set in Start.
    /// </summary>
    public Vector3 centerOfMass;
    private GameObject hudCameraObj;
    /// <summary>
    /// Read once in Start; Update compares it each frame to decide whether keyboard input drives
    /// the vehicle.
    /// </summary>
    private RuntimePlatform Platform;
    private GameObject gameplay;
    /// <summary>
    /// Holds the local scale captured in Awake, before any marker narrows it.
    /// </summary>
    public Vector3 trasform;

    void Awake()
    {
        trasform = transform.localScale;
    }

    /// <summary>
    /// Picks enginePower from the saved "Vehicle" number. For example, Vehicle 6 gives 20 and
    /// Vehicle 5 gives 25, while numbers outside 2 to 9 keep the inspector value, which defaults to
    /// 30.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetInt("Vehicle") == 2)
        {
            enginePower = 30f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {
            enginePower = 30f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 4)
        {
            enginePower = 30f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 5)
        {
            enginePower = 25f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 6)
        {
            enginePower = 20f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 7)
        {
            enginePower = 30f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 8)
        {
            enginePower = 20f;
        }
        if (PlayerPrefs.GetInt("Vehicle") == 9)
        {
            enginePower = 30f;
        }

        // Lowers the centre of mass and moves it back. Update replaces this with the centerOfMass
        // field on every frame.
        gameObject.transform.rigidbody.centerOfMass = new Vector3(0, -0.3f, -0.5f);
        Platform = Application.platform;
        hudCameraObj = GameObject.Find("Hud Camera");
    }

    /// <summary>
    /// Runs the marker checks first, then input, then wheel forces. In the Windows editor the space
    /// check comes after the marker branch, so a brake set by a start marker is cleared on the same
    /// frame unless space is held.
    /// </summary>
    private void Update()
    {
        gameObject.transform.rigidbody.centerOfMass = centerOfMass;
        Vector3 up = transform.TransformDirection(Vector3.up);
        // The ray follows the object's own down axis and has no length limit, so it finds the
        // first collider below the object whatever its tilt.
        if (Physics.Raycast(transform.position, -up, out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            if (hit.collider.gameObject.tag == "startPosition")
            {
                // Snaps rotation and reparents under the marker's parent, so the vehicle follows
                // that parent as it moves. Kinematic mode with gravity off stops physics from
                // pushing it.
                gameObject.transform.localRotation = Quaternion.identity;
                Debug.Log("Carrier");
                transform.parent = hit.collider.transform.parent;
               gameObject.rigidbody.useGravity = false;
                gameObject.rigidbody.isKinematic = true;
                this.applyBreak();
                checkLevels();
                // Deactivating the marker stops the ray from entering this branch again on later
                // frames.
                hit.collider.gameObject.SetActive(false);
                // Narrows x scale by 0.0001, the same amount Delay adds back.
                transform.localScale = new Vector3(transform.localScale.x - 0.0001f, transform.localScale.y, transform.localScale.z);
            }
          
            // An end marker freezes the body in the same way. Only a collider tagged "LastCar"
            // finishes the level; any other collider calls checkLevels instead.
            if (hit.collider.gameObject.tag == "endPosition")
            {
                gameObject.rigidbody.useGravity = false;
                gameObject.rigidbody.isKinematic = true;
                gameObject.rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
                hit.collider.gameObject.SetActive(false);
                if (collider.tag == "LastCar")
                {
                    // Stores the result string before loading the "Game Over" scene.
                    PlayerPrefs.SetString("GameOver", "LevelComplete");
                    Application.LoadLevel("Game Over");
                }
                else
                {
                    checkLevels();
                }
               
          
            }
            if (hit.collider.gameObject.tag == "trashCan")
            {
                // Hides the parent of the hit object, not just the hit collider.
                hit.collider.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }
        // Example: accelerator 1, enginePower 30 and engineStart 1 give power 30, while
        // engineStart 0 gives 0.
        power = accelerator * enginePower * engineStart;
        // In the Windows editor, keyboard axes replace power and steer each frame, and holding
        // space keeps the brake on.
        if (Platform == RuntimePlatform.WindowsEditor)
        {
            power = Input.GetAxis("Vertical") * enginePower;
            steer = Input.GetAxis("Horizontal") * maxSteer;
            if (Input.GetKey("space"))
            {
                this.applyBreak();
            }
            else
            {
                this.releaseBreak();
            }
        }
        // Only colliders 0 and 1 steer. Transforms 8 and 9 get the same angle around y so they
        // visibly turn.
        this.GetCollider(0).steerAngle = steer;
        this.GetCollider(1).steerAngle = steer;
        this.getWheel(8).transform.localRotation = Quaternion.Euler(0, steer, 0);
        this.getWheel(9).transform.localRotation = Quaternion.Euler(0, steer, 0);
        // Braking puts the brake torque on all four colliders and removes motor torque from the
        // driven pair, so brake and throttle never act together.
        if (brake > 0)
        {
            this.GetCollider(0).brakeTorque = brake;
            this.GetCollider(1).brakeTorque = brake;
            this.GetCollider(2).brakeTorque = brake;
            this.GetCollider(3).brakeTorque = brake;
            this.GetCollider(2).motorTorque = 0;
            this.GetCollider(3).motorTorque = 0;
        }
        else
        {
            this.GetCollider(0).brakeTorque = 0;
            this.GetCollider(1).brakeTorque = 0;
            this.GetCollider(2).brakeTorque = 0;
            this.GetCollider(3).brakeTorque = 0;
            // Motor torque is the negated power; for example, power 30 gives -30 on colliders 2
            // and 3.
            this.GetCollider(2).motorTorque = -power;
            this.GetCollider(3).motorTorque = -power;
        }
        busSpeed = this.GetCollider(2).rpm;
        // rpm times 6 gives degrees per second (360 degrees per turn over 60 seconds). For
        // example, 100 rpm at deltaTime 0.02 turns each wheel 12 degrees this frame. All four
        // visual wheels follow collider 2.
        this.getWheel(4).transform.Rotate(this.GetCollider(2).rpm*6 * Time.deltaTime, 0, 0);
        this.getWheel(5).transform.Rotate(this.GetCollider(2).rpm*6 * Time.deltaTime, 0, 0);
        this.getWheel(6).transform.Rotate(this.GetCollider(2).rpm*6 * Time.deltaTime, 0, 0);
        this.getWheel(7).transform.Rotate(this.GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
        if(PlayerPrefs.GetInt("Vehicle")==8)
        {
            // For vehicle 8 only, that per-frame rotation in degrees is written to "Rotatespeed"
            // every frame.
            PlayerPrefs.SetFloat("Rotatespeed", GetCollider(2).rpm * 6 * Time.deltaTime); 
        }
        
        
       
    }

    /// <summary>
    /// After two seconds, widens x scale by 0.0001, undoing the start marker's narrowing.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);
        transform.localScale = new Vector3(transform.localScale.x + 0.0001f, transform.localScale.y, transform.localScale.z);
    }


    /// <summary>
    /// Sets brake torque equal to the rigidbody mass; for example, mass 1200 gives 1200. Update
    /// applies it on its next run.
    /// </summary>
    public void applyBreak()
    {
        this.brake = this.rigidbody.mass;
    }

    /// <summary>
    /// Clearing brake lets Update restore motor torque on the next frame.
    /// </summary>
    public void releaseBreak()
    {
        this.brake = 0;
    }

    private void OnTriggerEnter(Collider other)
    {
    }

	
	/// <summary>
	/// Collisions with objects tagged "Hardle" vibrate the device and play the crash clip once
	/// through the attached AudioSource.
	/// </summary>
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Hardle") 
        {
            Handheld.Vibrate();
            this.audio.PlayOneShot(crash);
           
        }
	}

    /// <summary>
    /// Both lookups index wheels directly, so an index past the array end throws. GetCollider also
    /// searches the components on every call.
    /// </summary>
    private GameObject getWheel(int n)
    {
        return wheels[n].gameObject;
    }

    private WheelCollider GetCollider(int n)
    {
        return wheels[n].GetComponent<WheelCollider>();
    }

    /// <summary>
    /// Each block adds 1 to "Vehicle", then reads the key built from the new number, for example
    /// "Vehicle3". If that key is 0, which includes an unset key, the number is kept unless it has
    /// reached the level's limit, in which case it returns to 1, and "change" is set to 1. If the
    /// key is nonzero, the method calls itself and advances again. Level values outside 1 to 20
    /// change nothing.
    /// </summary>
    public void checkLevels()
    {
       

        Debug.Log("levels");
        // The blocks are not chained with else, but nothing here changes "Level", so only the
        // block matching it runs, even after a recursive call returns. Example for limit 3: Level
        // 1 with Vehicle 2 makes Vehicle 3, and if "Vehicle3" is 0 it resets to 1.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            Debug.Log("Vehicle==1");
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            // The limit test sits only in the zero branch. While keys are nonzero, the recursion
            // keeps counting past the limit and stops at the first number whose key is 0.
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 3)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        // Levels 2 to 4 use limit 4. Example: Vehicle 1 becomes 2; if "Vehicle2" is nonzero, the
        // recursive call makes it 3 and checks "Vehicle3".
        if (PlayerPrefs.GetInt("Level") == 2)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 4)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 4)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {

                if (PlayerPrefs.GetInt("Vehicle") >= 4)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);

            }
            else
            {
                checkLevels();
            }
        }


        // Levels 5 to 7 use limit 5.
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 5)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        if (PlayerPrefs.GetInt("Level") == 6)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 5)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 5)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        // Levels 8 to 10 use limit 6.
        if (PlayerPrefs.GetInt("Level") == 8)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {

                if (PlayerPrefs.GetInt("Vehicle") >= 6)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);

            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 6)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        if (PlayerPrefs.GetInt("Level") == 10)
        {
         
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 6)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        // Levels 11 and 12 use limit 7.
        if (PlayerPrefs.GetInt("Level") == 11)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 7)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 12)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 7)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        // Levels 13 and 14 use limit 8.
        if (PlayerPrefs.GetInt("Level") == 13)
        {
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 8)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        if (PlayerPrefs.GetInt("Level") == 14)
        {
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 8)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        // Levels 15 and 16 use limit 9.
        if (PlayerPrefs.GetInt("Level") == 15)
        {
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 9)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        if (PlayerPrefs.GetInt("Level") == 16)
        {
          
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 9)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

        // Levels 17 to 20 use limit 10. Example: Vehicle 9 becomes 10, and if "Vehicle10" is 0 it
        // resets to 1.
        if (PlayerPrefs.GetInt("Level") == 17)
        {
          
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 10)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 18)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 10)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }
        if (PlayerPrefs.GetInt("Level") == 19)
        {
           
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {

                if (PlayerPrefs.GetInt("Vehicle") >= 10)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);

            }
            else
            {
                checkLevels();
            }
        }


        if (PlayerPrefs.GetInt("Level") == 20)
        {
            PlayerPrefs.SetInt("Vehicle", PlayerPrefs.GetInt("Vehicle") + 1);
            if (PlayerPrefs.GetInt("Vehicle" + PlayerPrefs.GetInt("Vehicle").ToString()) == 0)
            {
                if (PlayerPrefs.GetInt("Vehicle") >= 10)
                    PlayerPrefs.SetInt("Vehicle", 1);

                PlayerPrefs.SetInt("change", 1);
            }
            else
            {
                checkLevels();
            }
        }

    }



}
