/*
 * Launches the game through Play and checks the main menu: the starting values a first launch
 * saves, the Settings, Store and About panels and the menu state each sets, the bounce and sound
 * of a button press, the Escape key, and the timed loading screen between scenes.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchSavesStartingValuesAndLaterLaunchKeepsThem()
	{
		// With nothing saved, a launch writes ten car flags with only the first owned, fifteen
		// level flags with only the first open, a level count of 1, no money and tutorial 0.
		Play.Launch();
		Play.Do("wait 1");
		Assert.Equal("1000000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
		Assert.Equal("100000000000000", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
		Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial));

		// The arguments are cars, levels and money, and a launch that finds these values saved
		// keeps them instead of resetting them.
		Play.Launch(Play.Saved("1100000000", "110000000000000", 700));
		Play.Do("wait 1");
		Assert.Equal("1100000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
		Assert.Equal("110000000000000", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		Assert.Equal(700, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
	}

	[Fact]
	public void MenuOpensAndSlidesItsButtonsIn()
	{
		Play.Launch();
		Assert.Contains("Scene MenuScene, menu state Menu", Play.Do("wait 2", "show"));
		Assert.Contains("StoreButton: active True, position (0, -100, 0)", Play.Do("show StoreButton"));
	}

	[Fact]
	public void SettingsOpensAndClosesBySettingsCloseAndHome()
	{
		Play.Launch();
		Play.Do("wait 1");
		Play.Press("Settings");
		Assert.Contains("menu state Settings", Play.Do("wait 1.5", "show"));
		Assert.Contains("SettingsPanel: active True, position (0, 0, 0)", Play.Do("show SettingsPanel"));
		// SettingsClose and MenuHome both return to state Menu and park the panel at y 1000.
		Play.Press("SettingsClose");
		Assert.Contains("menu state Menu", Play.Do("wait 1.5", "show"));
		Assert.Contains("position (0, 1000, 0)", Play.Do("show SettingsPanel"));
		Play.Press("Settings");
		Play.Do("wait 1.5");
		Play.Press("MenuHome");
		Assert.Contains("menu state Menu", Play.Do("wait 1.5", "show"));
		Assert.Contains("position (0, 1000, 0)", Play.Do("show SettingsPanel"));
	}

	[Fact]
	public void StoreOpensAfterADelayAndClosesByHome()
	{
		Play.Launch();
		Play.Do("wait 2");
		Play.Press("Store");
		// The Store press takes effect only after a delay: the state is still Menu at 0.1 seconds
		// and is Store by 1.6, with StoreButton moved out to x -2000.
		Assert.Contains("menu state Menu", Play.Do("wait 0.1", "show"));
		Assert.Contains("menu state Store", Play.Do("wait 1.5", "show"));
		Assert.Contains("StorePanel: active True, position (0, 0, 0)", Play.Do("show StorePanel"));
		Assert.Contains("position (-2000, 121, 0)", Play.Do("show StoreButton"));
		Play.Press("MenuHome");
		Assert.Contains("menu state Menu", Play.Do("wait 1.5", "show"));
		Assert.Contains("position (0, 1000, 0)", Play.Do("show StorePanel"));
	}

	[Fact]
	public void StoreOpensOnlyFromTheMenuState()
	{
		Play.Launch();
		Play.Do("wait 1");
		Play.Press("Settings");
		// A Store press straight after Settings is expected to be ignored, so the state stays
		// Settings and the store panel stays parked.
		Play.Press("Store");
		Assert.Contains("menu state Settings", Play.Do("wait 1.5", "show"));
		Assert.Contains("position (0, 1000, 0)", Play.Do("show StorePanel"));
	}

	[Fact]
	public void AboutToggles()
	{
		Play.Launch();
		Play.Press("About");
		Assert.Contains("AboutPanel: active True", Play.Do("show AboutPanel"));
		Play.Press("About");
		Assert.Contains("AboutPanel: active False", Play.Do("show AboutPanel"));
	}

	[Fact]
	public void PlayGoesThroughTheLoadingScreenToCarSelection()
	{
		Play.Launch();
		Play.Press("Play");
		Assert.Contains("Scene LoadScene", Play.Do("wait 0.1"));
		string shown = Play.Do("wait 2.2", "show");
		Assert.Contains("Scene CarSelection, menu state", shown);
		Assert.DoesNotContain("ERROR", shown);
	}

	[Fact]
	public void ButtonPressBouncesAndSoundsExceptInStateNone()
	{
		Play.Launch();
		Play.Do("wait 2");
		Assert.Contains("Sound: mclip_button", Play.Do("send SettingsButton OnPointerDown"));
		// The pressed button is scaled away from 1 at 0.3 seconds and is back to 1 by 1.3.
		Assert.DoesNotContain("scale (1, 1, 1)", Play.Do("wait 0.3", "show SettingsButton"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("wait 1", "show SettingsButton"));

		Play.ToCarSelection();
		Play.Press("NextCar");
		// 0.6 seconds after NextCar, a press is expected to make no sound and to leave
		// SelectButton at scale 1.
		Assert.DoesNotContain("Sound: mclip_button", Play.Do("wait 0.6", "send SelectButton OnPointerDown"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("wait 0.3", "show SelectButton"));
	}

	[Fact]
	public void EscapeGoesBackFromCarAndLevelSelection()
	{
		Play.ToCarSelection();
		// Escape goes back one screen, through LoadScene.
		Assert.Contains("Scene LoadScene", Play.Do("key Escape"));
		Assert.Contains("Scene MenuScene", Play.Do("wait 2.2"));
		Play.ToLevelSelection();
		Assert.Contains("Scene LoadScene", Play.Do("key Escape"));
		Assert.Contains("Scene CarSelection", Play.Do("wait 2.2"));
	}

	[Fact]
	public void EscapeDoesNothingInTheMenuOrAGame()
	{
		Play.Launch();
		Assert.DoesNotContain("Scene", Play.Do("wait 1", "key Escape", "wait 0.1"));
		Play.ToGame(Play.Saved());
		Assert.DoesNotContain("Scene", Play.Do("key Escape", "wait 0.1"));
	}

	[Fact]
	public void LogOnlyButtonsLog()
	{
		Play.Launch();
		// Equal rather than Contains, so these buttons must print exactly these lines and nothing
		// else; PromoBtn prints promo twice.
		Assert.Equal("rate here\npromo\npromo\nShow reward Video\n", Play.Do("send UIInput InputRecieved RateUs", "send UIInput InputRecieved PromoBtn", "send UIInput InputRecieved Video200"));
	}

	[Fact]
	public void LoadingScreenShowsProgressTurningIconAndDots()
	{
		Play.Launch();
		Play.Press("Play");
		// Counting from the Play press, the loading text is still hidden at 0.5 seconds and shows
		// two dots with a turned icon at 1.2.
		Assert.Contains("LoadingText: active False", Play.Do("wait 0.5", "show LoadingText"));
		Assert.Contains("LoadingText: active True, position (0, 0, 0), rotation (0, 0, 0), scale (1, 1, 1), text Loading..", Play.Do("wait 0.7", "show LoadingText"));
		Assert.DoesNotContain("rotation (0, 0, 0)", Play.Do("show LoadingIcon"));
		Assert.Contains("text Loading...", Play.Do("wait 0.5", "show LoadingText"));
		// EndsWith with the newline pins exactly one dot, where Contains would also match two or
		// three, so the dots wrap back by 2.04 seconds.
		Assert.EndsWith("text Loading.\n", Play.Do("wait 0.34", "show LoadingText"));
		Assert.Contains("text Loading... 33%", Play.Do("wait 0.02", "show _LoadingText"));
		Assert.Contains("Scene CarSelection", Play.Do("wait 0.1"));
	}
}
