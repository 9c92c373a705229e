using UnityEngine;

/// <summary>
/// Slides a UI element to a position.
/// </summary>
public class SlideUI : MonoBehaviour {

	/// <summary>
	/// After _delay, moves the anchored position to _position over _time.
	/// </summary>
	public void SetSlideValue(float _time, float _delay, Vector2 _position)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _position.x, "y", _position.y, "islocal", true, "time", _time, "delay", _delay, "easetype", iTween.EaseType.easeOutBack));
	}
}
