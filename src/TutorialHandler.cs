/*
 * Runs the first-play tutorial as a step machine keyed on a PlayerPrefs flag. Start reads the
 * flag: unless it is 1, it resets mi_step and shows step 1; otherwise the game starts after a
 * delay. Each later TutorialStart call moves on one step, stopping or hiding the previous step's
 * pointer or pulsing button and showing the next instruction. After the last step the flag is
 * stored as 1, so later runs go straight to play.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialHandler : MonoBehaviour {

	#region PRIVATE_VARIABLE

	private bool mb_tutShow = false;

	#endregion

	#region PUBLIC_VARIABLE


	public GameObject mg_tutorialPage;
	public GameObject mg_btnOk;
	public Text mtext_instructions;
	public Image mImg_finger1;
	public Image mImg_finger2;
	public Image mImg_finger3;
	public Image mImg_finger4;

	public GameObject mg_btnD;
	public GameObject mg_btnR;
	public GameObject mg_btnP;
	public GameObject mg_btnControl;

	public GameObject mg_tutorialAlpha;
		

	/// <summary>
	/// Current step number; TutorialStart increments it before the switch, so a value of 0 leads to
	/// step 1.
	/// </summary>
	public int mi_step = 0;

	#endregion

	// Use this for initialization
	void Start () {
		// A missing key is stored as 0 (not yet seen), so the tutorial runs unless the pref
		// holds 1.
		if(!PlayerPrefs.HasKey(StaticVariables.sv_ipreftutorial))
		{
			PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 0);
		}
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial) != 1)
		{
			// Resetting here makes the first call show step 1 whatever value the Inspector held.
			mi_step = 0;
			TutorialStart();
			StaticVariables.enum_GameState = e_GameState.Tutorial;
		}
		else
		{
			// Tutorial already finished: play starts through GameManager after 3 seconds. The
			// coroutine runs on this component, so disabling this object stops it.
			StartCoroutine(GameManager.staticscript.DelayInGameStart(3.0f));
		}

	}

	#region PUBLIC_FUNCTIONS

	/// <summary>
	/// Advances the tutorial by one step per call and shows that step's hint. Once the last step
	/// has passed, the default branch ends the tutorial and starts the game.
	/// </summary>
	public void TutorialStart()
	{
		// After EndTutorial has stored 1, any further call only hides the page.
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial) == 1)
		{
			RemoveTuts();
			return;
		}
		mi_step++;
		switch(mi_step)
		{
		
			case 1:
				StaticVariables.enum_GameState = e_GameState.Tutorial;
				mg_tutorialPage.SetActive(true);
				mImg_finger1.gameObject.SetActive(true);
				mg_tutorialAlpha.gameObject.SetActive(true);

				break;

			case 2:
				mImg_finger1.gameObject.SetActive(false);
				mImg_finger2.gameObject.SetActive(true);
				mtext_instructions.text = "Tap and Hold the Accelerator to move ahead or Reverse depending on the Drive Mode";
				break;
			
			case 3:
				// Step 3 reuses finger2 and only moves it, so the brake hint needs no extra image.
				mImg_finger2.gameObject.transform.localPosition = new Vector3(370.8f, -342.0f, 0.0f);
				mtext_instructions.text = "Tap and Hold the Brake to Deccelerate";
				break;
			case 4:
				mImg_finger2.gameObject.SetActive(false);
				// Pulses the D button between its current scale and 4.75 every 0.5 seconds. The
				// pulse loops until step 5 removes the tween.
				iTween.ScaleTo(mg_btnD, iTween.Hash("Name","D_btn","x",4.75f, "y", 4.75f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "Time",0.5));
				mtext_instructions.text = "Tap this button to switch Drive Modes: DRIVE";
				break;
			case 5:
				// Destroying the iTween component stops the pulse, and the scale goes back to 4,
				// the resting size this code gives the D, R and P buttons.
				if(mg_btnD.GetComponent<iTween>())
				{
					Destroy(mg_btnD.GetComponent<iTween>());
				}
				mg_btnD.transform.localScale = new Vector3(4.0f,4.0f,4.0f);
				iTween.ScaleTo(mg_btnR, iTween.Hash("Name","R_btn","x",4.75f, "y", 4.75f, "easetype",iTween.EaseType.linear ,"looptype",iTween.LoopType.pingPong, "Time",0.5));
				mtext_instructions.text = "Tap this button to switch Drive Modes: REVERSE";
				break;
			case 6:
				if(mg_btnR.GetComponent<iTween>())
				{
					Destroy(mg_btnR.GetComponent<iTween>());
				}
				mg_btnR.transform.localScale = new Vector3(4.0f,4.0f,4.0f);
				iTween.ScaleTo(mg_btnP, iTween.Hash("Name","P_btn","x",4.75f, "y", 4.75f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "Time",0.5));
				mtext_instructions.text = "Tap this button when inside the parking zone to complete the level. This is parking mode.";
				break;
			case 7: 	
				if(mg_btnP.GetComponent<iTween>())
				{
					Destroy (mg_btnP.GetComponent<iTween>());
				}
				mg_btnP.transform.localScale = new Vector3(4.0f,4.0f,4.0f);
				// The control button pulses to 1.25, and step 8 puts it back to 1.
				iTween.ScaleTo(mg_btnControl, iTween.Hash("Name","Control_btn","x",1.25f, "y", 1.25f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "Time",0.5));
				mtext_instructions.text = "Tap this button to change controls to steering or button depending on the icon shown.";
				break;
			case 8:
				if(mg_btnControl.GetComponent<iTween>())
				{
					Destroy (mg_btnControl.GetComponent<iTween>());
				}
				mg_btnControl.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				mImg_finger3.gameObject.SetActive(false);
				mtext_instructions.text = "Swipe the center of the screen to rotate camera for a better viewing angle.";
				mImg_finger4.gameObject.SetActive(true);
				// Slides finger4 200 units along x and back every 2 seconds to show a swipe, until
				// the default branch destroys the tween.
				iTween.MoveAdd (mImg_finger4.gameObject, iTween.Hash ("x", 200, "time", 2, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
				break;
		// Any step past 8 hides the page, saves the finished flag and starts play after 1 second.
		default:
			if(mImg_finger4.GetComponent<iTween>())
			{
				Destroy (mImg_finger4.GetComponent<iTween>());
			}
			mImg_finger4.gameObject.SetActive(false);
			mg_tutorialPage.SetActive(false);
			EndTutorial();
			StartCoroutine(GameManager.staticscript.DelayInGameStart(1.0f));
				break;
		}
	}

	/// <summary>
	/// Storing 1 here is what lets Start and TutorialStart skip the tutorial from now on.
	/// </summary>
	public void EndTutorial()
	{
		mg_tutorialPage.SetActive(false);
		PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
		mg_tutorialAlpha.gameObject.SetActive(false);


	}

	/// <summary>
	/// Hides the page only; the saved flag is left as it is.
	/// </summary>
	public void RemoveTuts()
	{
		mg_tutorialPage.SetActive(false);
	}

	/// <summary>
	/// Reuses the tutorial page for a one-off hint, outside the step sequence.
	/// </summary>
	public void FuelInstruction()
	{
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text = "When your fuel is low Drive to the nearest Gas Station.";
	}
		

	public void TrafficInstructions()
	{

		mg_tutorialPage.SetActive(true);
		mtext_instructions.text = "Observe the traffic light, you will be penalised for breaking the law.";
	}

	#endregion
}
