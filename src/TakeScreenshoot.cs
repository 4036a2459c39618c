using UnityEngine;

public class TakeScreenshoot : MonoBehaviour {

    private int i = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.V))
        {
            // Files are numbered screen1.png, screen2.png and so on; the count restarts at 1 each
            // run.
            Application.CaptureScreenshot("screen" + i + ".png");
            i++;
        }
    }
}
