using UnityEngine;

public class AiDestroyer : MonoBehaviour {
	void OnTriggerEnter(Collider col)
	{
		// The fail sound plays at once, and the fail screen follows 1 second later. Each entry
		// schedules another call.
		if(col.gameObject.tag=="Player")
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
