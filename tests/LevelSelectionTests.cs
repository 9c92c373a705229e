/*
 * Drives the level selection screen through Play and checks what it prints: which levels are
 * locked, how swipes move the chosen level between 1 and 15, which choices load a game scene and
 * which open the buy page, and how the level store slides over the level panel.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests
{
	[Fact]
	public void OpensWithLocksMoneyAndTheLevelPanel()
	{
		// Three open levels leave level 3 unlocked and level 4 locked, and the saved level count,
		// which Saved writes as 1, is expected to become 3.
		Play.ToLevelSelection(Play.Saved(levels: "111000000000000", money: 900));
		Assert.Contains("Lock3: active False", Play.Do("show Lock3"));
		Assert.Contains("Lock4: active True", Play.Do("show Lock4"));
		Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
		string shown = Play.Do("show");
		Assert.Contains("Scene LevelSelection, menu state LevelSelection", shown);
		Assert.Contains("mtext_playerMoney: 900", shown);
		Assert.Contains("Levels: active True, position (0, 0, 0), rotation (0, 0, 0), scale (1, 1, 1)", Play.Do("show Levels"));
	}

	[Fact]
	public void SelectingAnOpenLevelPlaysIt()
	{
		Play.ToLevelSelection(Play.Saved(levels: "110000000000000"));
		// Scene changes pass through LoadScene first, and the game scene follows about 2.2 seconds
		// after the choice.
		Assert.Contains("Scene LoadScene", Play.Do("send LevelSelection SelectLevel 2", "wait 0.1"));
		Assert.Contains("Scene Game_Theme_1", Play.Do("wait 2.1"));
		Assert.Contains("Level2: active True", Play.Do("show Level2"));
	}

	[Fact]
	public void LockedLevelIsRefusedByButtonAndBySwipe()
	{
		Play.ToLevelSelection();
		// The default save opens only level 1, so both buttons refuse level 2, and once a negative
		// swipe chooses level 2, LevelSelect loads no scene.
		string log = Play.Do("send LevelSelection SelectLevel 2", "send LevelSelection LockClick", "wait 0.1");
		Assert.Contains("------- Open BuyPage", log);
		Assert.Contains("Locked Level Clicked Open BuyPage", log);
		Assert.Contains("Level chosen: 2", Play.Do("swipe -100"));
		Assert.DoesNotContain("Scene", Play.Do("send UIInput InputRecieved LevelSelect", "wait 0.1"));
	}

	[Fact]
	public void SwipeChoosesTheLevelThatLevelSelectPlays()
	{
		Play.ToLevelSelection(Play.Saved(levels: "111000000000000"));
		Play.Do("swipe -100", "swipe -100", "swipe 100");
		Assert.Contains("Scene LoadScene", Play.Do("send UIInput InputRecieved LevelSelect", "wait 0.1"));
		Assert.Contains("Level2: active True", Play.Do("wait 2.1", "show Level2"));
	}

	[Fact]
	public void SwipeStaysWithinTheLevels()
	{
		Play.ToLevelSelection();
		// Level 1 is the lower bound, and a swipe of 20 moves nothing; from 1, fifteen more swipes
		// would go past 15, so the last one checks the upper bound.
		Assert.Contains("Level chosen: 1", Play.Do("swipe 100"));
		Assert.Contains("Level chosen: 1", Play.Do("swipe -20"));
		for (int i = 0; i < 15; i++)
			Play.Do("swipe -100");
		Assert.Contains("Level chosen: 15", Play.Do("swipe -100"));
	}

	[Fact]
	public void LevelStoreComesInAndGoesOut()
	{
		Play.ToLevelSelection();
		// While the store is in, Levels is scaled to 0 and StoreAlpha is opaque; closing parks the
		// store at y 1000, clears the alpha and restores Levels.
		string storeIn = Play.Press("LevelStore") + Play.Do("wait 2", "show LevelStore", "show StoreAlpha");
		Assert.Contains("LevelStore: active True, position (0, 0, 0)", storeIn);
		Assert.Contains("colour RGBA(0, 0, 0, 1)", storeIn);
		Assert.Contains("scale (0, 0, 0)", Play.Do("show Levels"));
		string storeOut = Play.Press("CloseStoreLevel") + Play.Do("wait 2", "show LevelStore", "show StoreAlpha");
		Assert.Contains("position (0, 1000, 0)", storeOut);
		Assert.Contains("colour RGBA(0, 0, 0, 0)", storeOut);
		Assert.DoesNotContain("ERROR", storeIn + storeOut);
		Assert.Contains("scale (1, 1, 1)", Play.Do("show Levels"));
	}

	[Fact]
	public void LevelBackGoesToCarSelection()
	{
		Play.ToLevelSelection();
		Assert.Contains("Scene LoadScene", Play.Do("send UIInput InputRecieved LevelBack", "wait 0.1"));
		Assert.Contains("Scene CarSelection", Play.Do("wait 2.1"));
	}
}
