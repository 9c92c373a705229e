/*
 * Switches the menu between its button list and the settings panel. Going in slides the buttons
 * out and moves the panel to mv_settingsPanelPosi after 0.3 seconds. Going out returns the panel
 * to y 1000 and slides the buttons back. Each direction records the menu state in StaticVariables.
 */
using UnityEngine;

/// <summary>
/// Slides the settings panel in over the menu, and back out.
/// </summary>
public class SettingsButtonHandler : MonoBehaviour {

	public static SettingsButtonHandler _instance;

	public SlideUI script_settingsPanel;
	public Vector2 mv_settingsPanelPosi;

	void OnEnable()
	{
		if(_instance == null)
		{
			_instance = this;
		}
	}

	void OnDisable()
	{
		if(_instance != null)
		{
			_instance = null;
		}
	}

	public void SettingsPanelIn()
	{
		MenuButtonSlideHandler.staticscript.OutMenuButton(0f, 0f, 0.15f, 0.3f);
		script_settingsPanel.SetSlideValue(1f, 0.3f, mv_settingsPanelPosi);
		StaticVariables.enum_MenuState = e_MenuState.Settings;
	}

	public void SettingsPanelOut()
	{
		script_settingsPanel.SetSlideValue(1f, 0f, new Vector2(0, 1000));
		MenuButtonSlideHandler.staticscript.CallMenuButtonSlide(0.15f, 0.3f, 0.45f, 0.6f);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}
}
