/*
 * Collects the direct children tagged "Wheel" into wheelTransform at Start. GoForward has the
 * camera handler re-show the car change buttons and refresh the car info.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarDisplayHandler : MonoBehaviour {
	
	public Vector3 mv_goToPosi;
	public Vector3 mv_backToPosi;
	public List<Transform> wheelTransform;
	
	
	
	void Start () {
		foreach (Transform child in transform) 
		{
			if(child.tag == "Wheel")
			{
				wheelTransform.Add(child);
			}
		}
	}
	
	void Update () {
	}
	
	public void GoForward()
	{
		ActivateButton();
		for(int i =0 ; i < wheelTransform.Count ; i++){
		}
	}

	public void GoBackward(){

		for(int i =0 ; i < wheelTransform.Count ; i++){
		}
	}
	
	public void ActivateButton()
	{
		CameraHandler.staticscript.ActivateChangeGroup();
	}
}
