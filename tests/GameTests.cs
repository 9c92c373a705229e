/*
 * Plays levels through Play. Most tests open a level with Play.ToGame from a saved state, fake
 * collisions with "touch" and "leave", and send messages to named objects. They then check the
 * printed state, the sound and scene log, and the money and level strings kept in PlayerPrefs.
 * Many delays are asserted from both sides, with one wait just short of the event and one just
 * past it, which pins each timing to a narrow window.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void LevelStartsWithTheChosenLevelAndCarAndPlaysAfterThreeSeconds()
	{
		// The level string holds one character per level, fifteen in all. With level 2 chosen,
		// Level1 stays inactive. Play starts three seconds in: it has not started at 2.8 s but has
		// by 3.0 s.
		Play.ToGame(Play.Saved(levels: "110000000000000"), 2);
		Assert.Contains("Car1: active True, position (0, 0, 200)", Play.Do("show Car1"));
		Assert.Contains("Car2: active False", Play.Do("show Car2"));
		Assert.Contains("Level1: active False", Play.Do("show Level1"));
		Assert.Contains("Camera: active True, position (0, 10, 50), rotation (3.814, 0, 0)", Play.Do("show Camera"));
		Assert.DoesNotContain("Play starts", Play.Do("wait 2.8"));
		Assert.Contains("Play starts", Play.Do("wait 0.2"));
	}

	[Fact]
	public void TutorialRunsItsStepsOnFirstPlayOnly()
	{
		// A null save counts as a first play, so the tutorial opens. Each TutorialStart shows the
		// next of the seven texts, and an eighth closes the page and stores 1 as the tutorial
		// flag.
		Play.ToGame(null);
		Assert.Contains("TutorialPage: active True", Play.Do("show TutorialPage"));
		string[] texts = { "Accelerator", "Brake", "DRIVE", "REVERSE", "parking zone", "change controls", "Swipe the center" };
		foreach (string text in texts)
			Assert.Contains(text, Play.Do("send Tutorial TutorialStart", "show mtext_instructions"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("show mg_btnControl"));
		Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial));
		Play.Do("send Tutorial TutorialStart");
		Assert.Contains("TutorialPage: active False", Play.Do("show TutorialPage"));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial));
		// Play starts about a second after the tutorial closes: not yet at 0.9 s, but by 1.1 s.
		Assert.DoesNotContain("Play starts", Play.Do("wait 0.9"));
		Assert.Contains("Play starts", Play.Do("wait 0.2"));

		// After Retry the stored flag keeps the tutorial closed, and play waits the full three
		// seconds.
		Play.Press("Retry");
		Play.Do("wait 2.2");
		Assert.Contains("TutorialPage: active False", Play.Do("show TutorialPage"));
		Assert.Contains("Play starts", Play.Do("wait 3"));
	}

	[Fact]
	public void TutorialPulsesEachButtonInTurn()
	{
		Play.ToGame(null);
		Play.Do("send Tutorial TutorialStart", "send Tutorial TutorialStart", "send Tutorial TutorialStart");
		Assert.DoesNotContain("scale (1, 1, 1)", Play.Do("wait 0.3", "show mg_btnD"));
		Play.Do("send Tutorial TutorialStart");
		// After the fourth step, mg_btnD reaches scale 4 while mg_btnR is still away from scale 1.
		Assert.Contains("scale (4, 4, 4)", Play.Do("wait 0.3", "show mg_btnD"));
		Assert.DoesNotContain("scale (1, 1, 1)", Play.Do("show mg_btnR"));
	}

	[Fact]
	public void FuelAndTrafficInstructionsShow()
	{
		Play.ToGame(Play.Saved());
		Assert.Contains("Gas Station", Play.Do("send Tutorial FuelInstruction", "show mtext_instructions"));
		Assert.Contains("traffic light", Play.Do("send Tutorial TrafficInstructions", "show mtext_instructions"));
		Assert.Contains("TutorialPage: active True", Play.Do("show TutorialPage"));
	}

	[Fact]
	public void ParkingInTheZoneWinsPaysAndOpensTheNextLevel()
	{
		Play.ToGame(Play.Saved(money: 100));
		// Starting from 100, winning level 1 pays 925 (500 + 425 × 1), which makes 1025, and opens
		// level 2 in the string. By 6.1 s the cash text shows that 925.
		Play.Do("wait 3.2", "touch Car1 ParkZone", "send GameManager ParkCar");
		Assert.Contains("mg_levelCompleteUI: active True", Play.Do("show mg_levelCompleteUI"));
		Assert.Contains("PlayArea: active False", Play.Do("show PlayArea"));
		Assert.Equal(1025, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal("110000000000000", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		string sounds = Play.Do("wait 2.1");
		Assert.Contains("Sound stopped: mclip_ambience", sounds);
		Assert.Contains("Sound: mclip_levelWin", sounds);
		string shown = Play.Do("wait 4", "show");
		Assert.Contains("mtext_cashEarned: 925", shown);
		Assert.Contains("mtext_playerMoney: 1025", shown);
		Assert.Contains("scale (1, 1, 1)", Play.Do("show mg_gold"));
		Assert.DoesNotContain("rotation (11.31, 0, 0)", Play.Do("show Camera"));
	}

	[Theory]
	[InlineData(1, 1, 775)]
	[InlineData(3, 1, 625)]
	[InlineData(0, 2, 1350)]
	public void PressesOutsideTheZoneCostAStarEachDownToOne(int misses, int level, int payout)
	{
		// The payouts follow 500 + 425 × level, minus 150 per lost star, with the star count kept
		// at one or more. Level 1 pays 925 with no misses, 775 after one miss, and 625 after
		// three, which is the same as after two. Level 2 pays 1350. Gold shows only when there
		// were no misses, while bronze always shows.
		Play.ToGame(Play.Saved(levels: "110000000000000"), level);
		for (int i = 0; i < misses; i++)
			Play.Do("send GameManager ParkCar");
		Play.Do("touch Car1 ParkZone", "send GameManager ParkCar", "wait 6");
		Assert.Equal(payout, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal(misses == 0, Play.Do("show mg_gold").Contains("scale (1, 1, 1)"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("show mg_bronze"));
	}

	[Fact]
	public void PressOutsideTheZoneShowsTheWarningForThreeSeconds()
	{
		Play.ToGame(Play.Saved());
		Play.Do("send GameManager ParkCar");
		Assert.Contains("text Park inside the parking zone", Play.Do("show mtext_warningText"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("wait 0.5", "show mg_parkBetterUI"));
		// The warning panel is still shown at 3.2 s and gone by 3.6 s.
		Assert.Contains("scale (1, 1, 1)", Play.Do("wait 2.7", "show mg_parkBetterUI"));
		Assert.Contains("scale (0, 0, 0)", Play.Do("wait 0.4", "show mg_parkBetterUI"));
		// Once the car leaves the zone, the press counts as a miss and the level does not
		// complete.
		Play.Do("leave Car1 ParkZone", "send GameManager ParkCar");
		Assert.Contains("mg_levelCompleteUI: active False", Play.Do("show mg_levelCompleteUI"));
	}

	[Fact]
	public void WinningTheLastLevelOpensNothingPastTheArray()
	{
		Play.ToGame(Play.Saved(levels: "111111111111111"), 15);
		// Level 15 has no level after it, so the all-ones string stays unchanged and nothing logs
		// ERROR. The payout is 500 + 425 × 15 = 6875.
		string log = Play.Do("touch Car1 ParkZone", "send GameManager ParkCar", "wait 6");
		Assert.DoesNotContain("ERROR", log);
		Assert.Equal("111111111111111", PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
		Assert.Equal(500 + 425 * 15, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
	}

	[Fact]
	public void AiCarHitFailsTheLevelAndItsButtonsWork()
	{
		Play.ToGame(Play.Saved());
		Play.Do("wait 3.2");
		// The crash sound plays at once, but the fail panel appears only after about a second: it
		// is absent at 0.9 s and present by 1.1 s.
		Assert.Contains("Sound: mclip_preGameFail", Play.Do("touch AiCar Car1"));
		Assert.Contains("mg_levelFailUI: active False", Play.Do("wait 0.9", "show mg_levelFailUI"));
		Assert.Contains("mg_levelFailUI: active True", Play.Do("wait 0.2", "show mg_levelFailUI"));
		Assert.Contains("menu state LevelFail", Play.Do("wait 2", "show"));
		Assert.Contains("ContinueButtonClicked", Play.Do("send mg_levelFailUI ContinueButtonClicked"));
		Assert.Contains("Sound: mclip_levelFail", Play.Do("send mg_levelFailUI CloseButtonClicked", "wait 0.6"));
		Assert.Contains("mg_levelFailUI: active True", Play.Do("show mg_levelFailUI"));
		// Continuing after a purchase hides the panel and brings the play area back. The camera is
		// then compared across a one-second wait and must not have moved.
		Play.Do("send mg_levelFailUI ContinueAfterPurchaseClick");
		Assert.Contains("mg_levelFailUI: active False", Play.Do("show mg_levelFailUI"));
		Assert.Contains("PlayArea: active True", Play.Do("show PlayArea"));
		string camera = Play.Do("show Camera");
		Assert.Equal(camera, Play.Do("wait 1", "show Camera"));
	}

	[Fact]
	public void PauseShowsThePanelAndResumeHidesItThenTheControls()
	{
		Play.ToGame(Play.Saved());
		Play.Do("wait 3.2", "send UIInput InputRecieved Pause");
		Assert.Contains("mg_pauseUI: active True", Play.Do("show mg_pauseUI"));
		Assert.Contains("PlayArea: active False", Play.Do("show PlayArea"));
		Assert.Contains("PausePanel: active True, position (0, 0, 0)", Play.Do("wait 1.5", "show PausePanel"));
		Play.Press("Resume");
		// After Resume the pause panel closes between 0.9 s and 1.1 s, and the play area returns
		// about 0.2 s after that.
		Assert.Contains("mg_pauseUI: active True", Play.Do("wait 0.9", "show mg_pauseUI"));
		Assert.Contains("mg_pauseUI: active False", Play.Do("wait 0.2", "show mg_pauseUI"));
		Assert.Contains("PlayArea: active False", Play.Do("show PlayArea"));
		Assert.Contains("PlayArea: active True", Play.Do("wait 0.2", "show PlayArea"));
	}

	[Theory]
	[InlineData("Retry", "Game_Theme_1")]
	[InlineData("Home", "MenuScene")]
	[InlineData("Next", "LevelSelection")]
	[InlineData("Upgrade", "CarSelection")]
	public void AfterALevelTheButtonsGoThroughTheLoadingScreen(string button, string scene)
	{
		Play.ToGame(Play.Saved());
		// Each button goes through "LoadScene" first, then its target scene 2.1 s later.
		Assert.Contains("Scene LoadScene", Play.Do("send UIInput InputRecieved " + button, "wait 0.1"));
		Assert.Contains("Scene " + scene, Play.Do("wait 2.1"));
	}

	[Fact]
	public void PropsReactToThePlayerAndTheMouse()
	{
		Play.ToGame(Play.Saved());
		Play.Do("touch Chopper Car1");
		// 20.1 s after the player touches Chopper, the plane is at (-20, 20, 100). The road's
		// printed state must change within 0.1 s.
		Assert.Contains("Plane: active True, position (-20, 20, 100)", Play.Do("wait 20.1", "show Plane"));
		Assert.Contains("animator off", Play.Do("show Obstacle"));
		Assert.Contains("animator on", Play.Do("touch ObstacleTrigger Car1", "show Obstacle"));
		Assert.Contains("texture HoverTexture", Play.Do("send Billboard OnMouseOver", "show Billboard"));
		Assert.Contains("texture NormalTexxture", Play.Do("send Billboard OnMouseExit", "show Billboard"));
		string road = Play.Do("show Road");
		Assert.NotEqual(road, Play.Do("wait 0.1", "show Road"));
		Assert.Contains("WatchVideoPop: active False", Play.Do("show WatchVideoPop"));
	}

	[Fact]
	public void TweenLoopPulsesTheMenuPlayButton()
	{
		Play.Launch();
		// The menu's Play button is at 1.1 scale 1.52 s after launch and back at 1 after another
		// 1.52 s.
		Assert.Contains("scale (1.1, 1.1, 1)", Play.Do("wait 1.52", "show PlayButton"));
		Assert.Contains("scale (1, 1, 1)", Play.Do("wait 1.52", "show PlayButton"));
	}
}
