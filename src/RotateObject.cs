/*
 * Spins the object each frame, or, with advancedRotation set, swings its yaw back and forth.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

    public Vector3 rotation;
    public float speed = 5;
    public bool advancedRotation;
    public float maxRotation;
    public float frequency;
    public float initialtime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (advancedRotation)
        {
            // Sets the rotation outright rather than adding to it; the cosine keeps the yaw within
            // plus or minus maxRotation, which EulerAngles reads as radians.
            transform.rotation = Quaternion.EulerAngles(0, maxRotation * Mathf.Cos(2 * Mathf.PI * frequency * Mathf.Sin(Time.time - initialtime)), 0);
        }
        else
        {
            transform.Rotate(rotation * speed * Time.deltaTime);
        }
        
	}
}
