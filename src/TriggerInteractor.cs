/*
 * Uses static flags to record whether something is inside its trigger; when interactNow is set, it
 * calls interactNow on the touching object's Interaction component, if it has one.
 */
using UnityEngine;

public class TriggerInteractor : MonoBehaviour {

    public static bool canInteract = false;
    public static bool interactNow = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider c)
    {
        canInteract = true;
        if (interactNow)
            canInteract = false;
    }

    void OnTriggerStay(Collider c)
    {
            canInteract = true;
            if (interactNow)
            {
                if(c.gameObject.GetComponent<Interaction>() != null)
                 c.gameObject.GetComponent<Interaction>().interactNow();
                // Cleared after firing, but the next stay event sets it true again.
                canInteract = false;
            }
    }

    void OnTriggerExit(Collider c)
    {
        canInteract = false;
    }
}
