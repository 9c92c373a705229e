/*
 * Tracks whether this object is inside a trigger tagged "ParkTrigger", setting a flag on enter and
 * clearing it on exit. ParkCheck reports the flag.
 */
using UnityEngine;

public class CollisionTriggerHandler : MonoBehaviour {
	
	private bool mb_inParkZone = false;
	
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider _enterTrig)
	{
		if (_enterTrig.CompareTag("ParkTrigger"))
		{
			mb_inParkZone = true;
		}
	}
	
	void OnTriggerStay(Collider _stayTrig)
	{
		
	}
	
	/// <summary>
	/// Leaving any one park trigger clears the flag, even if another park trigger still overlaps.
	/// </summary>
	void OnTriggerExit(Collider _exitTrig)
	{
		if (_exitTrig.CompareTag("ParkTrigger"))
		{
			mb_inParkZone = false;
		}
	}
	
	void OnCollisionEnter(Collision _enterCol)
	{
	}
	
	void OnCollisionStay(Collision _stayCol)
	{
	}
	
	void OnCollisionExit(Collision _exitCol)
	{
	}
	
	public bool ParkCheck()
	{
		return mb_inParkZone;
	}
}
