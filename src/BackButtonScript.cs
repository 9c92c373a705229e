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
		
	}
}
