/*
 * Drives the in-game result, pause and park-better panels. Other scripts reach this component
 * through the static staticscript, which holds it while it is enabled. Each screen switches panels
 * at once, then starts coroutines that play sounds and panel tweens after fixed delays. A level
 * win also works out a cash reward from stars and level, adds it to the saved total and counts it
 * up on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour {

	#region PRIVATE_VARIABLES

	private int _cashValue;

	#endregion

	#region PUBLIC_VARIABLES

	/// <summary>
	/// Set in OnEnable only when empty and cleared in OnDisable, so calls through it need an
	/// enabled instance.
	/// </summary>
	public static UIHandler staticscript;
	[Header("InGame UI")]
	public GameObject mg_playArea;
	public GameObject mg_levelFailUI;
	public GameObject mg_levelCompleteUI;
	public GameObject mg_pauseUI;
	public GameObject mg_parkBetterUI;

	public Text mtext_warningText;
	public Text mtext_cashEarned;
	public GameObject ratePopUp;
	public GameObject sharePopUp;
	public Text mtext_playerMoney;


	#endregion



	#region UNITY_FUNCTIONS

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

	// Use this for initialization
	void Start () {


	}

	#endregion


	#region PUBLIC_FUNCTIONS

	/// <summary>
	/// Expects 1 to 3 stars. Any other value leaves _cashValue as it was, and that amount is still
	/// added to the saved money.
	/// </summary>
	public void LevelCompleteUI(int _starValue)
	{
		PlayerManager.staticscript.StopCar();
		mg_playArea.SetActive(false);
		mg_levelCompleteUI.SetActive(true);
		CameraTouchMovementControl.Instance.LevelFailRoateCam=true;
		StartCoroutine(LevelWinDelay(_starValue,2.0f));


		if(_starValue == 1)
		{
			// The reward is 500 plus a per-level rate of 125, 275 or 425 for 1, 2 or 3 stars. For
			// example, level 4 with 2 stars gives 500 + 275*4 = 1600.
			_cashValue = (int)(500.0f + 125.0f*StaticVariables.sv_ilevelSelected);
			
		}
		else if(_starValue == 2)
		{
			_cashValue=(int)(500.0f + 275.0f*StaticVariables.sv_ilevelSelected);
			
		}
		else if(_starValue == 3)
		{
			_cashValue = (int)(500.0f + 425.0f*StaticVariables.sv_ilevelSelected);
		}

		// The saved total is raised before the count-up, so ShowCashText already shows the new
		// total.
		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + _cashValue);
		CashTextTween(_cashValue);
	}

	public void LevelFailUI()
	{
		GameManager.staticscript.mg_preLevelFailUI.SetActive(false);
		mg_levelFailUI.SetActive(true);
		CameraTouchMovementControl.Instance.LevelFailRoateCam=true;
		StartCoroutine(LevelFailDelay(0.5f));
	}

	public void PauseUI()
	{
		mg_playArea.SetActive(false);
		mg_pauseUI.SetActive(true);
		PauseUITween.staticscript.Fade(0.0f,0.75f);
		StartCoroutine(PauseUITween.staticscript.SlideInPanelIn(0.15f));
		if(GameManager.staticscript.helpImage)
		{
			GameManager.staticscript.helpImage.enabled = false;
		}
	}

	public void ResumeUI()
	{
		Debug.Log("ui resume");
		GameManager.staticscript.fadeImage.GetComponent<Image>().enabled = false;
		PauseUITween.staticscript.Fade(0.75f,0.0f);
		StartCoroutine(PauseUITween.staticscript.SlideInPanelOut(0.15f));
		// The pause panel hides after 1 second, and the play area returns at 1.25 seconds, once
		// the slide-out has had time to run.
		StartCoroutine(PauseFalseDelay(1.0f));
		StartCoroutine(ControlTrueDelay(1.25f));
	}

	public void ParkBetterMessageIn(string _warning)
	{
		mtext_warningText.text = _warning;
		// A warning that is showing or hiding still has an iTween attached, so a new call then
		// only changes the text and does not restart the sequence.
		if(mg_parkBetterUI.GetComponent<iTween>()==null)
		{
			iTween.ScaleTo(mg_parkBetterUI,iTween.Hash("Scale",Vector3.one,"time",0.25f,"easetype",iTween.EaseType.linear,
				"OnComplete","ParkBetterMessageOut", "OnCompleteTarget", gameObject));
		}
	}

	public void ParkBetterMessageOut()
	{
		// Shrinks the panel to zero after 3 seconds on screen; the delay counts as part of the
		// tween, so new warnings during it only replace the text.
		iTween.ScaleTo(mg_parkBetterUI,iTween.Hash("Scale",Vector3.zero,"delay",3,"time",0.25,"easetype",iTween.EaseType.linear));
	}

	#endregion


	#region PRIVATE_FUNCTIONS

	IEnumerator PauseFalseDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mg_pauseUI.SetActive(false);
	}

	/// <summary>
	/// Waits 2 seconds before the win sound and panel tweens. The sound is skipped when no
	/// SoundManager exists, but the panel still shows.
	/// </summary>
	IEnumerator LevelWinDelay(int _starValue, float _delay)
	{
		yield return new WaitForSeconds(_delay);

		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.StopIngameSound();
			SoundManager.staticscript.LevelWin();
		}

		LevelWinTween.staticscript.Fade(0.0f,0.75f);
		StartCoroutine(LevelWinTween.staticscript.SlideInPanel(0.15f));
		StartCoroutine(LevelWinTween.staticscript.Badge(_starValue,1.5f));

	}

	IEnumerator LevelFailDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);

		if(SoundManager.staticscript!=null)
		{
			SoundManager.staticscript.LevelFail();
		}
		LevelFailTween.staticscript.Fade(0.0f, 0.75f);
		StartCoroutine(LevelFailTween.staticscript.SlideInPanel(0.15f));
	}

	IEnumerator ControlTrueDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mg_playArea.SetActive(true);
	}


	#endregion

	void CashTextTween(int _value)
	{
		// After 3 seconds, counts from 0 to the reward over 0.5 seconds, calling ShowCashText on
		// each update.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", _value , "time", 0.5f , "delay", 3.0f ,"onupdatetarget", this.gameObject 
			, "onupdate", "ShowCashText", "easeType", iTween.EaseType.linear));
	}

	void ShowCashText(float _value)
	{
		// The tweened float is truncated, so 1599.7 shows as 1599 until the final update.
		mtext_cashEarned.text = ((int)_value).ToString();
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	//	Cash Update
	public void UpdateCashText()
	{
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}
}
