/*
 * Animates the pause screen. Fade tweens through iTween, which calls FadeValue on every step to
 * change only the alpha of the Image cached in Awake, so Awake must run before Fade. The two
 * coroutines must be started with StartCoroutine. On the way in, the panel moves first and the
 * resume, home and retry buttons follow after the delay, staggered. On the way out, the buttons
 * leave first and the panel follows after the delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// On the pause panel: fades its backing and slides the panel and its buttons in and out.
/// </summary>
public class PauseUITween : MonoBehaviour {

	public static PauseUITween staticscript;

	[Header("Slide UI")]
	public SlideUI script_Panel;
	public SlideUI script_resume;
	public SlideUI script_home;
	public SlideUI script_retry;
	[Header("Slide Position")]
	public Vector2 mv_Panel;
	public Vector2 mv_resume;
	public Vector2 mv_home;
	public Vector2 mv_retry;
	private Image mImg_alpha;

	void OnEnable()
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

	void Awake()
	{
		mImg_alpha = gameObject.GetComponent<Image>();
	}

	public void Fade(float _fromvalue, float _toValue)
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	void FadeValue(float _value)
	{
		mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}

	public IEnumerator SlideInPanelIn(float _delay)
	{
		script_Panel.SetSlideValue(1f, 0.01f, mv_Panel);
		yield return new WaitForSeconds(_delay);
		script_resume.SetSlideValue(1f, 0.15f, mv_resume);
		script_home.SetSlideValue(1f, 0.25f, mv_home);
		script_retry.SetSlideValue(1f, 0.35f, mv_retry);
	}

	public IEnumerator SlideInPanelOut(float _delay)
	{
		// The buttons leave to x -2000 and keep their own y, so they slide out sideways.
		script_resume.SetSlideValue(0.5f, 0f, new Vector2(-2000, mv_resume.y));
		script_home.SetSlideValue(0.5f, 0f, new Vector2(-2000, mv_home.y));
		script_retry.SetSlideValue(0.5f, 0f, new Vector2(-2000, mv_retry.y));
		yield return new WaitForSeconds(_delay);
		script_Panel.SetSlideValue(0.5f, 0f, new Vector2(0, 1000));
	}
}
