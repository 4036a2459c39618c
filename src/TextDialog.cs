/*
 * Shows a message in a textured box at the bottom of the screen until timeLimit seconds pass. Any
 * code can post text through the static setText, while an instance's Update counts the time and
 * its OnGUI draws the box.
 */
using UnityEngine;

public class TextDialog : MonoBehaviour {

    public static Transform ts;
    public static string text = string.Empty;
    public static TextureInteraction ti;

	// Use this for initialization
	void Start () {
        ti = GetComponent<TextureInteraction>();	
	}

    public static void setText(string _text)
    {
        text = _text;
        // Zeroing the shared timer gives a new message its full time even if an older one is still
        // showing.
        timeCount = 0;
    }

    private static float timeCount = 0.0f;
    public float timeLimit = 2.0f;

	// Update is called once per frame
	void Update () {
        if (text.Length > 0)
        {
            if (timeCount >= timeLimit)
            {
                text = string.Empty;
                timeCount = 0.0f;
            }
            timeCount += Time.deltaTime;
        }
	}

    public int width;
    public int height;
    public bool fullwidth = false;

    void OnGUI()
    {
        if(text.Length > 0){

        GUI.DrawTexture(new Rect((Screen.width - (fullwidth ? Screen.width : width)) / 2, Screen.height - height, (fullwidth ? Screen.width : width), height), ti.texture);
        // The text starts 20 pixels below the top of the box, drawn with the style from
        // TextureInteraction.
        GUI.Label(new Rect((Screen.width - (fullwidth ? Screen.width : width)) / 2, Screen.height - height + 20, (fullwidth ? Screen.width : width), height-20), text, ti.gs);

        }
    }
}
