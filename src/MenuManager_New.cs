using UnityEngine;
using System.Collections;

/// <summary>
/// The menu: saves the starting values on the first launch, slides the menu buttons in, and
/// opens and closes the store, settings and about panels.
/// </summary>
public class MenuManager_New : MonoBehaviour {

	public static MenuManager_New staticscript;

	public bool b_about;
	public GameObject mg_aboutPanel;
	public SlideUI script_storePanel;
	public Vector2 mv_storePanelPosi;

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

	void Start () {
		// First launch: car 1 owned, level 1 open, the tutorial not yet seen.
		if(!PlayerPrefs.HasKey(StaticVariables.sv_prefVehiclesBought))
		{
			PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "1000000000");
			PlayerPrefs.SetString(StaticVariables.sv_LevelSelectionArray, "100000000000000");
			PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 1);
			PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 0);
		}
		StaticVariables.enum_MenuState = e_MenuState.Menu;
		StaticVariables.mCurrentScene = e_SCENE_STATE.Menu;
		MenuButtonSlideHandler.staticscript.CallMenuButtonSlide(0.15f, 0.3f, 0.45f, 0.6f);
	}

	public IEnumerator StoreIn(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		MenuButtonSlideHandler.staticscript.OutMenuButton(0f, 0f, 0.15f, 0.3f);
		script_storePanel.SetSlideValue(1f, 0.3f, mv_storePanelPosi);
		StaticVariables.enum_MenuState = e_MenuState.Store;
	}

	public void StoreOut()
	{
		script_storePanel.SetSlideValue(1f, 0f, new Vector2(0, 1000));
		MenuButtonSlideHandler.staticscript.CallMenuButtonSlide(0.15f, 0.3f, 0.45f, 0.6f);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}

	public void SettingsOut()
	{
		SettingsButtonHandler._instance.SettingsPanelOut();
	}

	public void AboutInfoIn()
	{
		mg_aboutPanel.SetActive(true);
		b_about = true;
	}

	public void AboutInfoOut()
	{
		mg_aboutPanel.SetActive(false);
		b_about = false;
	}
}
