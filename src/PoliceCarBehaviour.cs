/*
 * Spins the car's wheel children about their local x axis at 150 degrees per second while
 * mb_RotateWheels is set and mb_RotZ is not. Other scripts toggle both flags through the static
 * myScript.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoliceCarBehaviour : MonoBehaviour {
	public static PoliceCarBehaviour myScript;
    public List<Transform> mt_Wheels = new List<Transform>();
    public bool mb_RotateWheels;
    public bool mb_RotZ;
    int k;
    private void Awake()
    {
        myScript = this;
    }
    void Start ()
    {
        // Only direct children are scanned, so wheels nested deeper in the hierarchy are not
        // collected.
        foreach (Transform tempObj in transform)
        {
            if (tempObj.tag == "Wheel")
            {
                mt_Wheels.Add(tempObj.transform);
            }
        }
	}
    void Update ()
    {
        if (mb_RotZ == false)
        {
            if (mb_RotateWheels == true)
            {
                for (int mi_Wheel = 0; mi_Wheel < mt_Wheels.Count; mi_Wheel++)
                {
                    mt_Wheels[mi_Wheel].transform.Rotate(new Vector3(150 * Time.deltaTime, 0, 0), Space.Self);
                }
            }
        }
    }
}
