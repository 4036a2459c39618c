/*
 * Passes its text to the dialog when interactNow is called.
 */
using UnityEngine;

public class Interaction : MonoBehaviour {

    public string text;

    public void interactNow()
    {
        TextDialog.setText(text);
    }
}
