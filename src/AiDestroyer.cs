using UnityEngine;

public class AiDestroyer : MonoBehaviour {
	void OnTriggerEnter(Collider col)
	{
		// The fail sound plays at once, and the fail screen follows 1 second later. An entry
		// while that call is pending schedules no other.
		if(col.gameObject.tag=="Player" && !IsInvoking("CallPreGameFailPopUp"))
		{
			SoundManager.staticscript.PreGameFailSound ();
			Invoke ("CallPreGameFailPopUp",1);
		}

	}

	void CallPreGameFailPopUp()
	{
		GameManager.staticscript.LevelFail();
	}
}
