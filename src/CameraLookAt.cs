using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	private Transform target;
	// Use this for initialization
	void Start () {
		// sv_iselectedCar is 1-based, so the array index is one less.
		GameObject _player=GameManager.staticscript.mg_playerCarArray[StaticVariables.sv_iselectedCar-1];
		target = _player.transform;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		transform.LookAt(target);
	}
}
