using UnityEngine;

/// <summary>
/// Holds the backdrop texture and label style TextDialog draws messages with.
/// </summary>
public class TextureInteraction : MonoBehaviour {

    public Texture2D texture;
    public GUIStyle gs;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
