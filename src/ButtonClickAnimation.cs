/*
 * Plays press feedback on a UI button. On pointer down, a pressable button cancels its running
 * tweens, pulses its scale up and back, and plays the button sound. If an overlay image is
 * assigned, the overlay is moved onto the button, pulsed, and faded in and out through the Fade
 * callback. Disabling the object removes a tween and resets the scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

	private Image _img;
	public Image mImg_overlay;
	void Start()
	{
		_img = GetComponent<Image>();
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		// Presses are ignored on buttons that take no raycasts or are not interactable, and
		// whenever the shared menu state is None, which CameraHandler sets while a car change is
		// in progress.
		if (!GetComponent<Image>().raycastTarget || !GetComponent<Button>().IsInteractable())
			return;
		
		if (StaticVariables.enum_MenuState == e_MenuState.None)
			return;
		
		
		// Removes all iTween components, last first, so a quick second press restarts the pulse
		// instead of stacking on the old one.
		if (GetComponent<iTween>())
		{
			iTween[] _IT = GetComponents<iTween>();
			for (int i = _IT.Length - 1; i >= 0; i--)
				Destroy(_IT[i]);
		}

		
		if (mImg_overlay)
			OverlayPosition();

		// The button grows to 1.05 over 0.5 s, and a second tween starting at 0.25 s settles it
		// back to 1.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.05f,
											   "y", 1.05f,
											   "time", 0.5f,
											   "delay", 0,
											   "easetype", iTween.EaseType.easeOutBounce));

		iTween.ScaleTo(gameObject, iTween.Hash("y", 1f,
											   "x", 1f,
											   "time", 0.5f,
											   "delay", 0.25,
											   "easetype", iTween.EaseType.easeOutElastic));
		
		if(SoundManager.staticscript != null){
			SoundManager.staticscript.ButtonSound();

		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{

	}

	public void OverlayPosition()
	{
		mImg_overlay.rectTransform.pivot = _img.rectTransform.pivot;
		mImg_overlay.rectTransform.anchoredPosition = _img.rectTransform.anchoredPosition;
		
		iTween.ScaleTo(mImg_overlay.gameObject, iTween.Hash("x", 1.05f,
											   "y", 1.05f,
											   "time", 0.5f,
											   "delay", 0,
											   "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(mImg_overlay.gameObject, iTween.Hash("y", 1f,
											   "x", 1f,
											   "time", 0.5f,
											   "delay", 0,
											   "easetype", iTween.EaseType.easeOutBack));

		// Fade receives values going from 0 up to 0.75 alpha over 0.5 s, then from 0.25 s back
		// down to 0 over 0.75 s.
		iTween.ValueTo(gameObject, iTween.Hash("From", 0,
											   "To", 0.75f,
											   "OnUpdate", "Fade",
											   "OnUpdateTarget", gameObject,
											   "Time", 0.5f,
											   "delay", 0,
											   "EaseType", iTween.EaseType.easeInOutSine));

		iTween.ValueTo(gameObject, iTween.Hash("From", 0.75f,
											   "To", 0,
											   "OnUpdate", "Fade",
											   "OnUpdateTarget", gameObject,
											   "Time", 0.75f,
											   "delay", 0.25f,
											   "EaseType", iTween.EaseType.easeInOutSine));
	}

	public void Fade(float _alpha)
	{
		mImg_overlay.color = new Color(mImg_overlay.color.r,
												  mImg_overlay.color.g,
												  mImg_overlay.color.b, _alpha);
	}

	public void FadeIcon(float _alpha)
	{
		_img.color = new Color(_img.color.r,
		                                          _img.color.g,
		                                          _img.color.b, _alpha);
	}
	
	/// <summary>
	/// Restores scale 1 so a button disabled in the middle of a pulse is not left enlarged when it
	/// is shown again.
	/// </summary>
	void OnDisable()
	{
		if (gameObject.GetComponent<iTween>())
			Destroy(gameObject.GetComponent<iTween>());

		gameObject.transform.localScale = Vector3.one;
	}
}
