/*
 * Checks the car-selection screen end to end. Most tests open it with Play.ToCarSelection, often
 * from a save built by Play.Saved, then press buttons or send messages and move time on with
 * "wait". They assert on the text that Play.Do or Play.Press returns, or read PlayerPrefs and
 * StaticVariables directly. The "show" output is matched as substrings, so each expected string
 * must match the printed form exactly, numbers and spacing included.
 */
using UnityEngine;
using Xunit;

public class CarSelectionTests
{
	/// <summary>
	/// Waits one second after each press so the car change settles before the next one. One press
	/// reaches the second car, eight reach the ninth, and nine reach the tenth and last.
	/// </summary>
	static void Browse(string button, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Play.Press(button);
			Play.Do("wait 1");
		}
	}

	[Fact]
	public void OpensWithMoneyCountersAndCarOnesBars()
	{
		Play.ToCarSelection(Play.Saved(money: 1234));
		string shown = Play.Do("wait 1", "show");
		Assert.Contains("mtext_playerMoney: 1234", shown);
		Assert.Contains("countText: 0", shown);
		Assert.Contains("countText8: 0", shown);
		Assert.Contains("Title: active True, position (0, 300, 0)", Play.Do("show Title"));
		// The trailing newline keeps "fill 0.1" from also matching a longer value such as 0.125.
		// The first car's bars read 0.1 for speed, 0.125 for brake and 0.25 for handling.
		Assert.Contains("fill 0.1\n", Play.Do("show mImg_barSpeed"));
		Assert.Contains("fill 0.125\n", Play.Do("show mImg_barBrake"));
		Assert.Contains("fill 0.25\n", Play.Do("show mImg_barHandling"));
		Assert.Contains("script_costPanel: active False", Play.Do("show script_costPanel"));
		Assert.Contains("mg_buyBtn: active False", Play.Do("show mg_buyBtn"));
		Assert.Contains("PrevCarButton: active False", Play.Do("show PrevCarButton"));
	}

	[Fact]
	public void NextAndPrevChangeTheCarItsBarsAndCost()
	{
		Play.ToCarSelection();
		Play.Press("NextCar");
		// ChangeGroup is hidden 0.6 s after the press. By 1.5 s the bars show the second car's
		// 0.125, 0.169 and 0.218, and its cost panel shows 2000.
		Assert.Contains("ChangeGroup: active False", Play.Do("wait 0.6", "show ChangeGroup"));
		Assert.Contains("fill 0.125\n", Play.Do("wait 0.9", "show mImg_barSpeed"));
		Assert.Contains("fill 0.169\n", Play.Do("show mImg_barBrake"));
		Assert.Contains("fill 0.218\n", Play.Do("show mImg_barHandling"));
		Assert.Contains("text 2000", Play.Do("show mtext_carCost"));
		Assert.Contains("script_costPanel: active True", Play.Do("show script_costPanel"));
		Assert.Contains("PrevCarButton: active True", Play.Do("show PrevCarButton"));
		Play.Press("PrevCar");
		// Going back to the first car restores its 0.1 speed bar and hides the Prev button and the
		// cost panel again.
		Assert.Contains("fill 0.1\n", Play.Do("wait 1.5", "show mImg_barSpeed"));
		Assert.Contains("PrevCarButton: active False", Play.Do("show PrevCarButton"));
		Assert.Contains("script_costPanel: active False", Play.Do("show script_costPanel"));
	}

	[Fact]
	public void LastCarHasNoNextAndItsBarsFollowTheFormula()
	{
		Play.ToCarSelection();
		Browse("NextCar", 8);
		Play.Press("NextCar");
		// Eight browses plus this press make nine, which reaches the tenth car. At 1.1 s its cost
		// must lie strictly between 16000 and 18000, so it is still counting toward 18000, which
		// it shows 0.5 s later.
		int counting = int.Parse(Play.Do("wait 1.1", "show mtext_carCost").Split("text ")[1]);
		Assert.InRange(counting, 16001, 17999);
		Assert.Contains("text 18000", Play.Do("wait 0.5", "show mtext_carCost"));
		Assert.Contains("NextCarButton: active False", Play.Do("show NextCarButton"));
		Assert.Contains("fill 0.925\n", Play.Do("show mImg_barSpeed"));
		Assert.Contains("fill 1\n", Play.Do("show mImg_barBrake"));
	}

	[Fact]
	public void BuyingTakesTheCostAndMarksTheCarOwned()
	{
		Play.ToCarSelection(Play.Saved(money: 5000));
		Browse("NextCar", 1);
		Play.Press("BuyCar");
		// The second car costs 2000, so 5000 leaves 3000. The ten-character owned string changes
		// from "1000000000" to "1100000000", one character per car.
		Assert.Equal("1100000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
		Assert.Contains("mtext_playerMoney: 3000", Play.Do("show"));
		Assert.Contains("script_costPanel: active False", Play.Do("show script_costPanel"));
		Assert.Contains("watchVideoBtn1: active False", Play.Do("show watchVideoBtn1"));
	}

	[Fact]
	public void BuyingWithTooLittleMoneyChangesNothing()
	{
		Play.ToCarSelection(Play.Saved(money: 1999));
		Browse("NextCar", 1);
		// 1999 is one short of the 2000 cost. The message is logged, and the owned string, the
		// saved money and the video button all stay as they were.
		Assert.Contains("Not Enough Money", Play.Press("BuyCar"));
		Assert.Equal("1000000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
		Assert.Equal(1999, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Contains("mtext_playerMoney: 1999", Play.Do("show"));
		Assert.Contains("watchVideoBtn1: active True", Play.Do("show watchVideoBtn1"));
	}

	[Theory]
	[InlineData("1111111110", true)]
	[InlineData("1000000000", false)]
	public void BuyingTheLastCarReportsItsAchievementAndAllCarsTheirs(string cars, bool all)
	{
		// The save has 100000 in money, so the last car can be bought. From "1111111110" that
		// purchase completes the set and also reports the all-cars achievement; from "1000000000"
		// only the last-car one is reported.
		Play.ToCarSelection(Play.Saved(cars, money: 100000));
		Browse("NextCar", 9);
		string log = Play.Press("BuyCar");
		Assert.Contains("Achievement achievement_last_car reported: 100", log);
		Assert.Equal(all, log.Contains("Achievement achievement_all_cars reported: 100"));
	}

	[Theory]
	[InlineData("1111111111", false)]
	[InlineData("1111111110", true)]
	public void UnlockAllCarsButtonHidesOnceEveryCarIsOwned(string cars, bool stays)
	{
		Play.Launch(Play.Saved(cars: cars));
		Play.Do("wait 1");
		Play.Press("Play");
		// The button shows 2.2 s after Play in both cases. 1.3 s later it is hidden only when the
		// save already owns all ten cars.
		Assert.Contains("Btn_UnlockAllCars: active True", Play.Do("wait 2.2", "show Btn_UnlockAllCars"));
		Assert.Contains("Btn_UnlockAllCars: active " + stays, Play.Do("wait 1.3", "show Btn_UnlockAllCars"));
	}

	[Fact]
	public void SelectingAnOwnedCarOpensLevelSelection()
	{
		Play.ToCarSelection(Play.Saved("1100000000"));
		Browse("NextCar", 1);
		// With the first two cars owned, selecting the second loads level selection and stores 2,
		// so the stored car number counts from 1.
		Assert.Contains("Scene LevelSelection", Play.Do("send UIInput InputRecieved CarSelect", "wait 0.1"));
		Assert.Equal(2, StaticVariables.sv_iselectedCar);
	}

	[Fact]
	public void SelectingAnUnownedCarTakesTheBuyPath()
	{
		Play.ToCarSelection();
		Browse("NextCar", 1);
		string log = Play.Do("send UIInput InputRecieved CarSelect", "wait 0.1");
		Assert.Contains("Not Enough Money", log);
		Assert.DoesNotContain("Scene", log);

		// Exactly 2000, the second car's cost, is enough. Here selecting buys the car instead of
		// loading a scene.
		Play.ToCarSelection(Play.Saved(money: 2000));
		Browse("NextCar", 1);
		Assert.DoesNotContain("Scene", Play.Do("send UIInput InputRecieved CarSelect", "wait 0.1"));
		Assert.Equal("1100000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
	}

	[Fact]
	public void CarStoreFadesAndSlidesInAndOut()
	{
		Play.ToCarSelection();
		Play.Press("CarStore");
		// Two seconds after opening, the store sits at the origin with StoreAlpha fully opaque and
		// CloseStore at full size. Closing moves it to y 1000 and shrinks and fades those back to
		// zero.
		Assert.Contains("CarStore: active True, position (0, 0, 0)", Play.Do("wait 2", "show CarStore"));
		Assert.Contains("RGBA(0, 0, 0, 1)", Play.Do("show StoreAlpha"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("show CloseStore"));
		Play.Press("CloseStore");
		Assert.Contains("position (0, 1000, 0)", Play.Do("wait 1.5", "show CarStore"));
		Assert.Contains("RGBA(0, 0, 0, 0)", Play.Do("show StoreAlpha"));
		Assert.Contains("scale (0, 0, 0)", Play.Do("show CloseStore"));
	}

	[Fact]
	public void CarBackGoesToTheMenu()
	{
		Play.ToCarSelection();
		// A scene change first loads "LoadScene", then the target scene 2.1 s later.
		Assert.Contains("Scene LoadScene", Play.Do("send UIInput InputRecieved CarBack", "wait 0.1"));
		Assert.Contains("Scene MenuScene", Play.Do("wait 2.1"));
	}

	[Fact]
	public void CarsGoForwardBringsTheButtonsBackAndVideoButtonLogs()
	{
		Play.ToCarSelection();
		Play.Press("NextCar");
		// GoForward reaches Car2 at 0.6 s, while ChangeGroup is still hidden; it brings the group
		// back and leaves the menu state at CarSelection.
		Play.Do("wait 0.6", "send Car2 GoForward");
		Assert.Contains("ChangeGroup: active True", Play.Do("show ChangeGroup"));
		Assert.Equal(e_MenuState.CarSelection, StaticVariables.enum_MenuState);
		Assert.Equal("Show reward Video\n", Play.Do("send CameraHandler WatchVideoBtnClicked"));
	}
}
