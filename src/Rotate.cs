using UnityEngine;

public class Rotate : MonoBehaviour {

    public Vector3 rotateVector;
    public float rotationSpeed;

    // Update is called once per frame
    void Update () {
        // Scaling by deltaTime makes the spin a rate per second, whatever the frame rate.
        transform.Rotate(rotateVector * rotationSpeed * Time.deltaTime);
    }
}
