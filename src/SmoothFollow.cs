/*
 * Unity component that on Start writes fixed PlayerPrefs flags, including a vehicle choice of 2
 * that is also copied into "currentTruck". Controls later reads that stored value to switch
 * steering, horn and handbrake objects on or off.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public GameObject[] cars;
    public GameObject carsprite;
    public GameObject[] train;
    public GameObject steering;
    public GameObject horn;
    public GameObject handbreak;
    public GameObject man;
    public GameObject rescue_man;
    public GameObject[] followpoints;
    public float distance;
    public float height;
    public float heightDamping;
    public int rotationDamping;
    public float side;

    public SmoothFollow()
    {
        // Defaults for fields that serialized Inspector values can replace.
        heightDamping = 2f;
        rotationDamping = 3;
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        PlayerPrefs.SetInt("Vehicle", 2);
        PlayerPrefs.SetInt("change", 1);
        PlayerPrefs.SetInt("selectionOn", 0);
        PlayerPrefs.SetInt("targetfirst", 0);

        PlayerPrefs.SetInt("cam", 2);

        // Reads back the value written above, so "currentTruck" becomes 2.
        PlayerPrefs.SetInt("currentTruck", PlayerPrefs.GetInt("Vehicle"));
    }

    public virtual void set_truck_true(int i)
    {
    }

    public virtual void Controls()
    {
        // Value 1 shows only the horn, and values above 1 show steering and handbrake instead.
        // Zero or negative values change nothing.
        if (PlayerPrefs.GetInt("Vehicle") == 1)
        {
            steering.SetActive(false);
            horn.SetActive(true);
            handbreak.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Vehicle") > 1)
        {
            steering.SetActive(true);
            horn.SetActive(false);
            handbreak.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
