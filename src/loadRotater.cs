using UnityEngine;

public class loadRotater : MonoBehaviour {
	public GameObject bg;
	public UnityEngine.UI.Text loadingTxt;
	// Use this for initialization
	void Awake () {
		loadingTxt.text = "Loading.";
        // Fades the background in over 2 seconds after 1 second.
        iTween.FadeFrom(bg, iTween.Hash("a", 0, "time", 2, "delay", 1));        // Support for iTween 1.4.0 or later.
        InvokeRepeating ("loadingprogress" ,1,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	// Turns 3 degrees per frame, so the speed follows the frame rate.
	transform.Rotate(Vector3.back*3f);
	}
	void loadingprogress()
	{
		loadingTxt.text = loadingTxt.text + ("." );
		// "Loading." has 8 characters, so the text shows one to three extra dots and then resets.
		// One cycle takes 1.5 s.
		if(loadingTxt.text.Length >10)
		{
			loadingTxt.text = "Loading.";
		}
	}
}
