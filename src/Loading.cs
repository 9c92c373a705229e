using UnityEngine;

/// <summary>
/// The text is hidden for the first second, and the whole object hides on the next scene load.
/// </summary>
public class Loading : MonoBehaviour {
	public GameObject loadingTxt;
	// Use this for initialization
	void Awake () {

		loadingTxt.SetActive(false);
		
		// To Start Animation after heavy Transition	
		Invoke("showloading",1);
	}
		
	void showloading()
	{

		loadingTxt.SetActive(true);
	}

	void OnLevelWasLoaded(int level)
	{
		gameObject.SetActive(false);
	}
}
