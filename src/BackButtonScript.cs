/*
 * Keeps this object alive across scene loads and turns the Escape key into a back message for the
 * UIInput object, choosing the message from the current scene state.
 */
using UnityEngine;
using System;
using Object = System.Object;

public class BackButtonScript : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButtonClick ();
		}
	}
	
	private void OnBackButtonClick () {
		// Escape does nothing in scenes other than car selection and level selection.
		if (StaticVariables.mCurrentScene == e_SCENE_STATE.CarSelection)
			GameObject.Find ("UIInput").SendMessage ("InputRecieved", "CarBack");
		else if (StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
			GameObject.Find ("UIInput").SendMessage ("InputRecieved", "LevelBack");
	}
}
