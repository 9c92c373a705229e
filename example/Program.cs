// The start of the game. It does the engine's part that no script holds: it registers the five
// scenes as short builders (in place of scene files), creates the objects kept for the whole run,
// loads MenuScene, then plays the typed commands read from standard input:
//   send OBJECT METHOD [ARG]   SendMessage on the active object of that name
//   touch OBJECT OTHER         OnTriggerEnter on both, each with the other's collider
//   leave OBJECT OTHER         OnTriggerExit on both
//   key KEY                    the key is down for one frame
//   swipe DX                   a finger drags DX pixels across the screen
//   wait SECONDS               the game runs that long
//   show [OBJECT]              the scene, menu state and active texts; or one object
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Launch has to run before any command, because it registers the scenes and loads MenuScene.
	/// The loop ends when standard input closes and ReadLine returns null, so a piped list of
	/// commands plays to its end and then exits.
	/// </summary>
	public static void Main()
	{
		Launch();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Launch()
	{
		// The invariant culture makes float.Parse in Run read "0.5" with a dot on any machine, and
		// makes the numbers Show prints use a dot as well.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Each name must match the string the scripts pass to SceneManager.LoadScene, or
		// Engine.Load prints its build-settings error and stays in the current scene. The order of
		// registration fixes the index sent with OnLevelWasLoaded: MenuScene 0, LoadScene 1,
		// CarSelection 2, LevelSelection 3, Game_Theme_1 4.
		Engine.RegisterScene("MenuScene", MenuScene);
		Engine.RegisterScene("LoadScene", LoadScene);
		Engine.RegisterScene("CarSelection", CarSelection);
		Engine.RegisterScene("LevelSelection", LevelSelection);
		Engine.RegisterScene("Game_Theme_1", Game);
		// These objects are built once, before any scene. SoundManager calls DontDestroyOnLoad in
		// its Awake, which Engine.Build sends after this builder returns, so in Unity terms it
		// survives every later scene load.
		Engine.Build(() =>
		{
			Add<BackButtonScript>("BackButton");
			Add<SoundManager>("SoundManager");
		});
		SceneManager.LoadScene("MenuScene");
		// Engine.Frame ends by loading any pending scene, so MenuScene's objects exist before the
		// first command is read.
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// Removing empty entries lets extra spaces between words pass. A blank line gives an empty
		// array, which the switch maps to "" and ignores.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "": break;
				// A missing word, as in "send PlayButton", indexes past the array and throws
				// IndexOutOfRangeException, which is caught below. The optional fourth word stays
				// a string, and Engine.Send converts it to the receiver's parameter type, so "3"
				// reaches an int parameter as 3.
				case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
				case "touch": Meet(Find(w[1]), Find(w[2]), "OnTriggerEnter"); break;
				case "leave": Meet(Find(w[1]), Find(w[2]), "OnTriggerExit"); break;
				// Enum.Parse is case-sensitive here and throws ArgumentException for a name that
				// is not a KeyCode member; the filter below catches it.
				case "key": Engine.Key(Enum.Parse<KeyCode>(w[1])); break;
				case "swipe": Engine.Swipe(float.Parse(w[1])); break;
				// float.Parse throws FormatException for a non-number. Engine.Run rounds seconds /
				// 0.02 to whole frames, so "wait 1" runs 50 frames and "wait 0.005" runs none.
				case "wait": Engine.Run(float.Parse(w[1])); break;
				case "show": Show(w.Length > 1 ? w[1] : null); break;
				default: throw new FormatException("unknown command");
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// Only these three kinds of exception are caught, so any other exception from a
			// command ends the program. An exception thrown inside a script method is already
			// printed by the engine and never reaches this point.
			Console.WriteLine("Can't run '" + line + "': " + e.Message);
		}
	}

	static GameObject Find(string name)
	{
		// Unity's GameObject.Find returns only active objects, so an inactive object is reported
		// here as missing too.
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	/// <summary>
	/// Each side receives the message with the other side's collider, as when two trigger colliders
	/// overlap. Passing false keeps an object without a handler from printing an error. An object
	/// with no Collider hands null to the other side's handler.
	/// </summary>
	static void Meet(GameObject a, GameObject b, string message)
	{
		Engine.Send(a, message, b.GetComponent<Collider>(), false);
		Engine.Send(b, message, a.GetComponent<Collider>(), false);
	}

	static void Show(string name)
	{
		// With no name given, the command lists the scene, the menu state and every active object
		// whose text is not empty.
		if (name == null)
		{
			Console.WriteLine("Scene " + Engine.activeScene + ", menu state " + StaticVariables.enum_MenuState);
			foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
			{
				// Text is checked before TextMesh. An object with a Text whose text is null falls
				// through to its TextMesh.
				string text = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text;
				if (!string.IsNullOrEmpty(text))
					Console.WriteLine(o.name + ": " + text);
			}
			return;
		}
		// Sorting on !activeInHierarchy puts active objects first, because false orders before
		// true. When an active and an inactive object share a name, the active one is shown. An
		// inactive object is still found when it is the only match, unlike with Find above.
		GameObject go = Engine.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
		if (go == null)
		{
			Console.WriteLine("No object " + name);
			return;
		}
		string line = name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", rotation " + go.transform.rotation + ", scale " + go.transform.localScale;
		if (go.GetComponent<Text>() != null)
			line += ", text " + go.GetComponent<Text>().text;
		if (go.GetComponent<TextMesh>() != null)
			line += ", text " + go.GetComponent<TextMesh>().text;
		if (go.GetComponent<Image>() != null)
			line += ", colour " + go.GetComponent<Image>().color + ", fill " + go.GetComponent<Image>().fillAmount.ToString("0.###");
		if (go.GetComponent<Renderer>() != null)
			line += ", texture " + go.GetComponent<Renderer>().material.mainTexture?.name + ", offset " + go.GetComponent<Renderer>().material.mainTextureOffset;
		if (go.GetComponent<Animator>() != null)
			line += ", animator " + (go.GetComponent<Animator>().enabled ? "on" : "off");
		Console.WriteLine(line);
	}

	#region Scene builders

	/// <summary>
	/// x, y and z are local to the parent, or world coordinates when there is no parent. Awake and
	/// OnEnable wait until the whole builder has run, because Engine.Build defers them.
	/// </summary>
	static GameObject Make(string name, Component parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns the new component so that a builder can set its fields directly.
	/// </summary>
	static T Add<T>(string name, Component parent = null, float x = 0, float y = 0, float z = 0, bool active = true) where T : Component, new()
	{
		return Make(name, parent, x, y, z, active).AddComponent<T>();
	}

	/// <summary>A button that bounces when pressed, and slides.</summary>
	static SlideUI Button(string name, Component parent, float x, float y)
	{
		SlideUI button = Add<SlideUI>(name, parent, x, y);
		button.gameObject.AddComponent<Image>();
		button.gameObject.AddComponent<Button>();
		button.gameObject.AddComponent<ButtonClickAnimation>();
		return button;
	}

	static GameObject Hidden(string name, Component parent)
	{
		GameObject go = Make(name, parent);
		// A zero scale keeps the object active, so its scripts still get Awake and Update, but it
		// stays invisible until something scales it up.
		go.transform.localScale = Vector3.zero;
		return go;
	}

	static void MenuScene()
	{
		Add<UIInputHandler>("UIInput");
		MenuButtonSlideHandler buttons = Add<MenuButtonSlideHandler>("MenuButtons");
		// PlayButton starts on screen. The other three buttons start at x -2000, off screen, and
		// their targets keep the same y (0, -100, -200), so the slide that MenuManager_New.Start
		// asks for moves them only sideways.
		buttons.mf_animationTime = 1;
		buttons.script_play = Button("PlayButton", buttons, 0, 100);
		buttons.script_play.gameObject.AddComponent<TweenLoop>();
		buttons.script_moreGames = Button("MoreGamesButton", buttons, -2000, 0);
		buttons.script_store = Button("StoreButton", buttons, -2000, -100);
		buttons.script_settings = Button("SettingsButton", buttons, -2000, -200);
		buttons.mv_mgPosi = new Vector2(0, 0);
		buttons.mv_storePosi = new Vector2(0, -100);
		buttons.mv_stsPosi = new Vector2(0, -200);
		MenuManager_New menu = Add<MenuManager_New>("MenuManager");
		// Both panels start at y 1000, the same place that StoreOut and SettingsPanelOut slide
		// them back to.
		menu.script_storePanel = Add<SlideUI>("StorePanel", menu, 0, 1000);
		// The panel starts inactive, the same state AboutInfoOut leaves it in.
		menu.mg_aboutPanel = Make("AboutPanel", menu, active: false);
		SettingsButtonHandler settings = Add<SettingsButtonHandler>("SettingsHandler");
		settings.script_settingsPanel = Add<SlideUI>("SettingsPanel", settings, 0, 1000);
	}

	static void LoadScene()
	{
		Add<UIInputHandler>("UIInput");
		// One Text is shared by loadRotater and Loading, so both scripts change the same label.
		Text text = Add<Text>("LoadingText");
		loadRotater icon = Add<loadRotater>("LoadingIcon");
		icon.loadingTxt = text;
		icon.bg = Add<Image>("Background").gameObject;
		Add<Loading>("Loading").loadingTxt = text.gameObject;
		Add<LoadingPage>("LoadingPage");
	}

	static void CarSelection()
	{
		Add<UIInputHandler>("UIInput");
		Add<AchievementHandler>("Achievements");
		CarSelectionUIHandler ui = Add<CarSelectionUIHandler>("CarSelectionUI");
		// Car prices run 0, 2000, …, 18000 for cars 1 to 10. Car 1 is free, matching the
		// first-launch saved string in MenuManager_New, which marks only car 1 as bought.
		ui.mi_costOfCar = Enumerable.Range(0, 10).Select(i => i * 2000).ToArray();
		ui.script_Title = Add<SlideUI>("Title", ui, 0, 1000);
		ui.mv_titlePosi = new Vector2(0, 300);
		ui.script_store = Add<SlideUI>("CarStore", ui, 0, 1000);
		ui.mImg_closeStore = Add<Image>("CloseStore", ui);
		ui.mImg_closeStore.transform.localScale = Vector3.zero;
		ui.mImg_storeAlpha = Add<Image>("StoreAlpha", ui);
		ui.mImg_storeAlpha.color = new Color(0, 0, 0, 0);
		ui.script_select = Button("SelectButton", ui, 0, -300);
		ui.script_UnlockCars = Button("Btn_UnlockAllCars", ui, 0, 1000);
		ui.mv_UnlockCarsPosi = new Vector2(300, 300);
		ui.script_unlockAnim = ui.script_UnlockCars.gameObject.AddComponent<BuyUnlockAnimation>();
		CameraHandler cars = Add<CameraHandler>("CameraHandler");
		cars.BusGroup = Make("BusGroup");
		// There is one camRotVal angle per car, 36 degrees apart, so the ten angles run from 0 to
		// 324.
		cars.mt_vehicleArray = Enumerable.Range(1, 10).Select(k => Add<CarDisplayHandler>("Car" + k, cars.BusGroup.transform).transform).ToArray();
		cars.camRotVal = Enumerable.Range(0, 10).Select(i => i * 36f).ToArray();
		cars.mg_btnChangeGroup = Make("ChangeGroup");
		Button("NextCarButton", cars.mg_btnChangeGroup.transform, 300, 0);
		Button("PrevCarButton", cars.mg_btnChangeGroup.transform, -300, 0);
	}

	static void LevelSelection()
	{
		Add<UIInputHandler>("UIInput");
		LevelSelectionManager manager = Add<LevelSelectionManager>("LevelSelection");
		SwipeControl levels = Add<SwipeControl>("Levels");
		levels.transform.localScale = Vector3.zero;
		manager.mg_levelSelectionParent = levels.gameObject;
		// There are fifteen levels, each with a Lock child, and level k sits at x = 200k, so
		// Level1 is at 200 and Level15 at 3000. The strip then has 15 children, so SwipeControl
		// keeps currentValue between 0 and 14. Fifteen also matches the level string saved on
		// first launch.
		manager.LockImgs = Enumerable.Range(1, 15).Select(k => Make("Lock" + k, Make("Level" + k, levels, 200 * k).transform)).ToArray();
		manager.script_store = Add<SlideUI>("LevelStore", manager, 0, 1000);
		manager.mImg_closeStore = Add<Image>("CloseStore", manager);
		manager.mImg_closeStore.transform.localScale = Vector3.zero;
		manager.mImg_storeAlpha = Add<Image>("StoreAlpha", manager);
		manager.mImg_storeAlpha.color = new Color(0, 0, 0, 0);
	}

	static void Game()
	{
		Add<UIInputHandler>("UIInput");
		GameManager game = Add<GameManager>("GameManager");
		// All ten cars start inactive. GameManager.Awake activates the car at sv_iselectedCar - 1,
		// so that value must be between 1 and 10 before this scene loads. A car's PlayerManager
		// gets its Awake only when it is activated, and by then its Rigidbody is already added.
		game.mg_playerCarArray = Enumerable.Range(1, 10).Select(k =>
		{
			GameObject car = Make("Car" + k, active: false);
			car.tag = "Player";
			car.AddComponent<BoxCollider>();
			car.AddComponent<Rigidbody>();
			car.AddComponent<PlayerManager>();
			car.AddComponent<CollisionTriggerHandler>();
			return car;
		}).ToArray();
		LevelManager levels = Add<LevelManager>("LevelManager");
		// Level k sits at z = 100k, and its ParkZone is 30 further on. The zone carries the
		// ParkTrigger tag and a collider for the car's trigger handler to meet.
		levels.mg_levelDataArray = Enumerable.Range(1, 15).Select(k =>
		{
			GameObject level = Make("Level" + k, z: 100 * k, active: false);
			GameObject zone = Make("ParkZone", level.transform, z: 30);
			zone.tag = "ParkTrigger";
			zone.AddComponent<BoxCollider>();
			return level;
		}).ToArray();
		// Only Level1 gets the AI car, chopper, obstacle, billboard and road; the other levels
		// hold only their park zone.
		Transform level1 = levels.mg_levelDataArray[0].transform;
		Add<AiDestroyer>("AiCar", level1, 10).gameObject.AddComponent<BoxCollider>();
		ChopperGoUp chopper = Add<ChopperGoUp>("Chopper", level1, -10);
		chopper.gameObject.AddComponent<BoxCollider>();
		chopper.plane = Make("Plane", level1, -20);
		GameObject obstacle = Make("Obstacle", level1, 0, 0, 15);
		obstacle.AddComponent<Animator>();
		Add<animstart>("ObstacleTrigger", obstacle.transform).gameObject.AddComponent<BoxCollider>();
		HoverEffect billboard = Add<HoverEffect>("Billboard", level1, 20, 5);
		billboard.gameObject.AddComponent<BoxCollider>();
		billboard.gameObject.AddComponent<Renderer>();
		MaterialOffsetChange road = Add<MaterialOffsetChange>("Road", level1);
		road.gameObject.AddComponent<Renderer>();
		road.Yaxis = true;
		GameObject camera = Make("Camera", null, 0, 10, 50);
		camera.AddComponent<CameraLookAt>();
		camera.AddComponent<CameraTouchMovementControl>();
		UIHandler ui = Add<UIHandler>("UIHandler");
		ui.mg_playArea = Make("PlayArea", ui);
		// The medal objects and this message are hidden by a zero scale rather than by SetActive.
		// The win, fail and pause screens start inactive.
		ui.mg_parkBetterUI = Hidden("mg_parkBetterUI", ui);
		LevelWinTween win = Add<LevelWinTween>("mg_levelCompleteUI", ui, active: false);
		win.gameObject.AddComponent<Image>();
		win.mg_bronze = Hidden("mg_bronze", win);
		win.mg_silver = Hidden("mg_silver", win);
		win.mg_gold = Hidden("mg_gold", win);
		ui.mg_levelCompleteUI = win.gameObject;
		LevelFailTween fail = Add<LevelFailTween>("mg_levelFailUI", ui, active: false);
		fail.gameObject.AddComponent<Image>();
		fail.mg_fail = Hidden("mg_fail", fail);
		fail.mg_fail.AddComponent<Image>();
		ui.mg_levelFailUI = fail.gameObject;
		PauseUITween pause = Add<PauseUITween>("mg_pauseUI", ui, active: false);
		pause.gameObject.AddComponent<Image>();
		pause.script_Panel = Add<SlideUI>("PausePanel", pause, 0, 1000);
		ui.mg_pauseUI = pause.gameObject;
		TutorialHandler tutorial = Add<TutorialHandler>("Tutorial");
		tutorial.mg_tutorialPage = Make("TutorialPage", tutorial, active: false);
		Add<WatchVideoPop>("WatchVideoPop");
	}

	#endregion
}
