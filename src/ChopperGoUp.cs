using UnityEngine;

public class ChopperGoUp : MonoBehaviour {

	public GameObject plane;
	public int moveY = 20;
	public float moveTime = 10.0f;
	public float delay = 10.0f;

	void Start(){
	}

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player")
		 {
			// After delay seconds, moves to world height moveY over moveTime seconds. Each new
			// Player entry starts the tween again.
			iTween.MoveTo (plane , iTween.Hash ("y" , moveY , "time" , moveTime , "delay" , delay , "easetype" , iTween.EaseType.linear));

		 }
		
	}

}
