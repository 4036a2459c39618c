/*
 * Lets the player pick up a Grabbable-tagged object inside its trigger by pressing Action, then
 * throw it with a later press. Grab pins the object to the hand and turns off its physics and
 * collider; Throw detaches it, restores both and launches it.
 */
using UnityEngine;

public class Throw_Grab : MonoBehaviour {

    public Transform hand;
    private Transform thing;
    public bool grabbed = false;
    public float throwforce;

    private float currentTime;
    public float timeOut = 0.5f;

	// Use this for initialization
	void Start () {
        currentTime = 0;	
	}
	
	// Update is called once per frame
	void Update () {
        if (grabbed)
        {
            // currentTime only grows while holding and is zeroed on each throw, so an object must
            // be held for timeOut seconds before it can be thrown, which stops the grabbing press
            // from also throwing it.
            if (Input.GetButtonDown("Action") && currentTime >= timeOut && Robot_Controller.canMove)
            {
                Throw();
            }
            currentTime += Time.deltaTime;
        }
	}

    void OnTriggerStay(Collider other)
    {
        if (Input.GetButtonDown("Action"))
        {
            if (!grabbed && other.tag == "Grabbable")
            {
                Grab(other);
            }
        }
    }

    public void Grab(Collider other)
    {
        thing = other.transform;
        thing.parent = hand;
        thing.localPosition = Vector3.zero;
        grabbed = true;
        thing.rigidbody.velocity = Vector3.zero;
        thing.rigidbody.isKinematic = true;
        thing.collider.enabled = false;
    }

    public void Throw()
    {
        hand.DetachChildren();
        grabbed = false;
        thing.collider.enabled = true;
        thing.rigidbody.isKinematic = false;
        thing.rigidbody.AddForce((transform.forward + transform.up) / 2 * throwforce, ForceMode.Impulse);
        currentTime = 0;
    }
}
