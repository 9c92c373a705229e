using UnityEngine;

public enum e_MenuState
{
	None,
	Menu,
	Settings,
	Store,
	CarSelection,
	LevelSelection,
	Level_Selection,
	LevelWin,
	LevelFail
}

public enum e_SCENE_STATE
{
	CarSelection,
	LevelSelection,
	Menu,
	Game
}

public enum e_GameState
{
	Tutorial,
	Play
}

/// <summary>
/// The saved-value keys, and the values the scenes hand on to each other during a run.
/// </summary>
public class StaticVariables {

	#region PREF_KEYS

	// One character per car, "1" for bought.
	public const string sv_prefVehiclesBought = "VehiclesBought";
	// The highest open level.
	public const string sv_iprefLevels = "Levels";
	// One character per level, "1" for open.
	public const string sv_LevelSelectionArray = "LevelSelectionArray";
	public const string sv_iprefMoneyEarned = "MoneyEarned";
	// 1 once the tutorial has been seen.
	public const string sv_ipreftutorial = "Tutorial";
	public const string sv_videoCount = "VideoCount";
	public const string sv_videoCount2 = "VideoCount2";
	public const string sv_videoCount3 = "VideoCount3";
	public const string sv_videoCount4 = "VideoCount4";
	public const string sv_videoCount5 = "VideoCount5";
	public const string sv_videoCount6 = "VideoCount6";
	public const string sv_videoCount7 = "VideoCount7";
	public const string sv_videoCount8 = "VideoCount8";
	public const string sv_videoCount9 = "VideoCount9";

	#endregion

	#region RUN_VALUES

	public static e_MenuState enum_MenuState;
	public static e_GameState enum_GameState;
	public static e_SCENE_STATE mCurrentScene;
	// 1-based car and level numbers.
	public static int sv_iselectedCar;
	public static int sv_ilevelSelected;
	public static int sv_iInitialLevel;
	public static int sv_iThemeNumber;
	// The scene LoadScene opens after the loading screen.
	public static string sv_sLoadScene;

	#endregion
}
