using UnityEngine;

/// <summary>
/// On the level strip, one child per level: a horizontal swipe chooses the next level (left) or
/// the one before (right).
/// </summary>
public class SwipeControl : MonoBehaviour {

	public static SwipeControl mee;

	// The chosen level, from 0.
	public int currentValue;
	// Pixels a finger must travel to count as a swipe.
	public float mf_minSwipe = 50f;
	private Vector3 mv_touchStart;

	void OnEnable()
	{
		if(mee == null)
		{
			mee = this;
		}
	}

	void OnDisable()
	{
		if(mee != null)
		{
			mee = null;
		}
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			mv_touchStart = Input.mousePosition;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			float _swipe = Input.mousePosition.x - mv_touchStart.x;
			if(_swipe < -mf_minSwipe && currentValue < transform.childCount - 1)
			{
				currentValue++;
			}
			else if(_swipe > mf_minSwipe && currentValue > 0)
			{
				currentValue--;
			}
			Debug.Log("Level chosen: " + (currentValue + 1));
		}
	}
}
