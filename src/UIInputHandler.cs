/*
 * Routes UI button presses through InputRecieved, which takes the button's name and calls the
 * menu, car-selection, level-selection or in-game handler for it. Most scene changes store the
 * target in StaticVariables.sv_sLoadScene and open the LoadScene scene. Nothing runs while the
 * menu state is Level_Selection. Names with no case, or with an empty case, do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class UIInputHandler : MonoBehaviour {

	#region Public_Variables

	[HideInInspector]

	public SelectedLevel selectedLevelRefs;

	#endregion

	// Use this for initialization
	void Start () {
	
	}

	#region Public_Functions

	/// <summary>
	/// Button names are compared exactly, case included, so "unlockalllevelscars" matches only that
	/// spelling.
	/// </summary>
	public void InputRecieved(string _inputName)
	{
		if(StaticVariables.enum_MenuState == e_MenuState.Level_Selection)
		{
			return;
		}
		switch(_inputName)
		{
		case("Video200"):
			Debug.LogError("Show reward Video");
			break;
			case("Settings"):
			Debug.Log("setitngs clicked");
			SettingsButtonHandler._instance.SettingsPanelIn();
				break;
			case("SettingsClose"):
			SettingsButtonHandler._instance.SettingsPanelOut();
				break;
			case("Store"):
			Debug.Log("store ");
				if(StaticVariables.enum_MenuState == e_MenuState.Menu)
				{
				StartCoroutine(MenuManager_New.staticscript.StoreIn(0.15f));
				Debug.Log("store ");

				}
				 break;


			case("MenuHome"):
					// Closes whichever of settings or store is open. In any other state the press
					// does nothing.
					if(StaticVariables.enum_MenuState == e_MenuState.Settings)
						{
							MenuManager_New.staticscript.SettingsOut();
						}
						else if(StaticVariables.enum_MenuState == e_MenuState.Store)
						{
							MenuManager_New.staticscript.StoreOut();
						}
						
				break;

			case("Play"):
					StaticVariables.sv_sLoadScene = "CarSelection";
					SceneManager.LoadScene("LoadScene");
				break;

			case("RateUs"):
				Debug.Log("rate here");
				break;

			case("About"):
			// Toggles the about panel on MenuManager_New's b_about flag.
			if(!MenuManager_New.staticscript.b_about)
			{
				MenuManager_New.staticscript.AboutInfoIn();
			}
			else
			{
				MenuManager_New.staticscript.AboutInfoOut();
			}

				break;
			case("PromoBtn"):
			Debug.Log("promo");
			Debug.Log("promo");
				break;
			case("LevelSelect"):
			// currentValue is zero-based and the pref holds the count of unlocked levels. With 3
			// unlocked, currentValue 2 loads level 3, while currentValue 3 asks for level 4 and is
			// ignored.
			if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= SwipeControl.mee.currentValue + 1)
			{
				StaticVariables.sv_iInitialLevel=SwipeControl.mee.currentValue+1;
				LevelSelectionManager.staticscript.ThemeLoad();
			}

				break;
			case("LevelBack"):
				Debug.Log ("Back btn in level selection clicked");
						StaticVariables.sv_sLoadScene = "CarSelection";
						SceneManager.LoadScene("LoadScene");
				break;
			case("NextCar"):
				
				SoundManager.staticscript.NextCarClick ();
				// The two flags are set as opposites so CameraHandler knows which way to move once
				// the base animation runs.
				CameraHandler.staticscript.isNextCarClick = true;
				CameraHandler.staticscript.isPreviousCarClick=false;
				CameraHandler.staticscript.CarBaseAnimGoDown();
				break;
			case("PrevCar"):
				SoundManager.staticscript.NextCarClick ();
				CameraHandler.staticscript.isPreviousCarClick=true;
				CameraHandler.staticscript.isNextCarClick = false;
				CameraHandler.staticscript.CarBaseAnimGoDown();
				break;

			case("CarBack"):
				StaticVariables.sv_sLoadScene = "MenuScene";
				SceneManager.LoadScene("LoadScene");
				break;

			case("CarSelect"):
			// The bought string holds one character per car, and CarSelected is one-based. With
			// "1101", car 3 reads '0' and goes to the purchase. A car number beyond the string's
			// length makes Substring throw.
			string s=PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);

				if(s.Substring(CameraHandler.staticscript.CarSelected()-1,1)=="1")
				{
					StaticVariables.sv_iselectedCar=CameraHandler.staticscript.CarSelected();
					// This is the only branch that loads its scene directly, without going through
					// LoadScene.
					Application.LoadLevel("LevelSelection");
				
				}
				else
				{
					InputRecieved("BuyCar");
				}
				break;
			case "BuyCar":
					CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected()-1);
				break;
			case "CarStore":
				CarSelectionUIHandler.staticscript.StoreIn();
				break;
			case "CloseStore":
				CarSelectionUIHandler.staticscript.StoreOut();
				break;
			
			case "LevelStore":
			Debug.Log("store levelselection");
				LevelSelectionManager.staticscript.StoreIn();
				break;
			case "CloseStoreLevel":

				LevelSelectionManager.staticscript.StoreOut();
				break;
			


			case("Retry"):	//start game
				// Retry always loads Game_Theme_1, whatever level was being played.
				StaticVariables.sv_sLoadScene="Game_Theme_1";
				SceneManager.LoadScene("LoadScene");
				break;
			case "Home":
				StaticVariables.sv_sLoadScene="MenuScene";
				SceneManager.LoadScene("LoadScene");
				break;

			case("Resume"):
				PlayerManager.staticscript.StartCar();
				UIHandler.staticscript.ResumeUI();
				break;
			
			case("Pause"):
				PlayerManager.staticscript.StopCar();
				UIHandler.staticscript.PauseUI();
				break;
			case "Next":
			// Level selection is requested first. For levels 25 and 26 the target is then
			// overwritten with MenuScene and loaded again, so the menu is the last request made.
			StaticVariables.sv_sLoadScene="LevelSelection";
			SceneManager.LoadScene("LoadScene");
				Debug.LogError("level is ::" + StaticVariables.sv_ilevelSelected);
				if(StaticVariables.sv_ilevelSelected == 25 || StaticVariables.sv_ilevelSelected == 26)
				{
				Debug.Log("scene menu");
				StaticVariables.sv_sLoadScene = "MenuScene";
				SceneManager.LoadScene("LoadScene");
				}
				break;

				case "Upgrade":
				StaticVariables.sv_sLoadScene="CarSelection";
				SceneManager.LoadScene("LoadScene");
				break;
			case "MoreGames":
				break;
			case "NoAds":
				break;
			case "UnlockAllLevels":
				break;
			case "UnlockAllCars":
				break;
			case "unlockalllevelscars":
				break;
			case "Restore":
				break;


		}

	}

	#endregion
}
