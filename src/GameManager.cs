using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Runs a level: shows the selected car at the level's start, starts play, parks (the P button)
/// and fails.
/// </summary>
public class GameManager : MonoBehaviour {

	#region PRIVATE_VARIABLES

	private GameObject mg_playerCar;
	private GameObject mg_levelData;
	// P presses outside the park zone; each costs a star.
	private int mi_parkMiss;

	#endregion

	#region PUBLIC_VARIABLES

	public static GameManager staticscript;
	// One car per number, all inactive in the scene.
	public GameObject[] mg_playerCarArray;
	public GameObject mg_preLevelFailUI;
	public Image helpImage;
	public Image fadeImage;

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

	void Awake()
	{
		mg_playerCar = mg_playerCarArray[StaticVariables.sv_iselectedCar-1];
		mg_playerCar.SetActive(true);
		StaticVariables.mCurrentScene = e_SCENE_STATE.Game;
	}

	#endregion

	#region PUBLIC_FUNCTIONS

	public void SetLevelData(GameObject _levelData)
	{
		mg_levelData = _levelData;
		mg_playerCar.transform.position = mg_levelData.transform.position;
		mg_playerCar.transform.rotation = mg_levelData.transform.rotation;
	}

	public IEnumerator DelayInGameStart(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		StaticVariables.enum_GameState = e_GameState.Play;
		Debug.Log("Play starts");
		PlayerManager.staticscript.StartCar();
	}

	/// <summary>
	/// The P button: inside the park zone it opens the next level and wins with 3 stars, less one
	/// for each earlier press outside the zone (at least 1).
	/// </summary>
	public void ParkCar()
	{
		if(!mg_playerCar.GetComponent<CollisionTriggerHandler>().ParkCheck())
		{
			mi_parkMiss++;
			UIHandler.staticscript.ParkBetterMessageIn("Park inside the parking zone");
			return;
		}
		char[] _levels = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray).ToCharArray();
		if(StaticVariables.sv_ilevelSelected < _levels.Length)
		{
			_levels[StaticVariables.sv_ilevelSelected] = '1';
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray, new string(_levels));
		}
		UIHandler.staticscript.LevelCompleteUI(Mathf.Max(3 - mi_parkMiss, 1));
	}

	public void LevelFail()
	{
		PlayerManager.staticscript.StopCar();
		UIHandler.staticscript.LevelFailUI();
	}

	/// <summary>
	/// Continues the failed level.
	/// </summary>
	public void RewardVideoAndGo()
	{
		UIHandler.staticscript.mg_levelFailUI.SetActive(false);
		mg_preLevelFailUI.SetActive(false);
		UIHandler.staticscript.mg_playArea.SetActive(true);
		CameraTouchMovementControl.Instance.LevelFailRoateCam = false;
		PlayerManager.staticscript.StartCar();
	}

	#endregion
}
