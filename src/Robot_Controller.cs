using UnityEngine;

public class Robot_Controller : MonoBehaviour {

    public static bool canMove = true;

	// Update is called once per frame
	void Update () {
        // Set only in the frame Action is pressed inside a trigger, so one press starts one interaction.
        TriggerInteractor.interactNow = Input.GetButtonDown("Action") && TriggerInteractor.canInteract;
	}
}
