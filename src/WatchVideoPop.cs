/*
 * Registers itself as Instance and hides at once in Awake. WatchAndEarnDouble only logs and hides
 * again.
 */
using UnityEngine;

public class WatchVideoPop : MonoBehaviour {

	public static WatchVideoPop Instance;
	// Use this for initialization
	void Awake () {
		Instance = this;
		CloseMe ();
	}

	public void CloseMe()
	{
		gameObject.SetActive (false);
	}
	public void WatchAndEarnDouble()
	{
		Debug.Log ("Watch video And Earn Double Coins :: InGame ");
		CloseMe ();
	}

}
