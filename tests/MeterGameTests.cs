/*
 * Drives the meter game through the same GameTest host, with press and release on named buttons.
 * It covers scene switching, charging and judging a level, saving, the rewarded video with its
 * rating prompt, and the CSV level table.
 */
using UnityEngine;
using Xunit;

/// <summary>The meter game's features, and the rules its levels rest on.</summary>
public class MeterGameTests : GameTest
{
	[Fact]
	public void Scenes_SwitchByTheirButtons()
	{
		// btn_play's effect depends on the scene: it starts a game from home, resumes from pause,
		// ends a game into results, returns home from results, and leaves the shop.
		Start("meter");
		Assert.True(Shown("HomeScene"));
		Run("release btn_play");
		Assert.True(Shown("GameScene") && !Shown("HomeScene"));
		Run("release btn_pause");
		Assert.True(Shown("PauseScene") && ZGameMgr.instance.isPause);
		Run("release btn_play");
		Assert.True(Shown("GameScene") && !ZGameMgr.instance.isPause);
		Run("release btn_play");
		Assert.True(Shown("ResultsScene"));
		Run("release btn_play", "release btn_shop");
		Assert.True(Shown("ShopScene") && !Shown("HomeScene"));
		Run("release btn_play");
		Assert.True(Shown("HomeScene") && !Shown("ShopScene"));
	}

	[Fact]
	public void Levels_ChargeWhileHeld_JudgeTheRelease_AndSave()
	{
		Start("meter");
		// Level 1's target is 45-55. Holding for one second is judged PERFECT and saves Level 1,
		// and 3.5 seconds later Level 2 shows; an instant release fails, saves Tries 1 and asks
		// for a tap, which restores the prompt.
		Run("release btn_play", "wait 0.1");
		Assert.Equal("45-55", Text("Target"));
		Run("press btn_game", "wait 1", "release btn_game");
		Assert.Equal("PERFECT!", Text("Perfect"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Run("wait 3.5");
		Assert.Equal("Level 2", Text("Level"));
		Run("press btn_game", "release btn_game", "wait 1.1");
		Assert.Equal("FAIL!", Text("Perfect"));
		Assert.Equal("TAP TO CONTINUE", Text("Description"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tries"));
		Run("press btn_game", "release btn_game");
		Assert.Equal("HOLD AND RELEASE", Text("Description"));
	}

	[Fact]
	public void RewardedVideo_PassesTheLevel_AndEvery25LevelsAsksForARating()
	{
		// From level 24 the video passes the level to 25, a multiple of 25, so the rate dialog
		// opens and YES opens the store page.
		Start("meter", 3f, Prefs(("Level", 24)));
		string printed = Run("release btn_play", "wait 0.1", "release btn_showad");
		Assert.Equal(25, PlayerPrefs.GetInt("Level"));
		Assert.Contains("[Dialog] Rate Us", printed);
		Assert.Contains("[OpenURL] https://play.example.com/store/apps/meter", Run("answer YES"));
	}

	[Theory]
	[InlineData(0.91f, "PERFECT!")]
	[InlineData(1.11f, "PERFECT!")]
	[InlineData(0.89f, "FAIL!")]
	[InlineData(1.13f, "FAIL!")]
	public void Release_WithinTargetPlusOrMinusRangeInclusive_IsPerfect(float meterScale, string result)
	{
		// The meter's x scale is set directly between press and release; against level 1's target,
		// 0.91 and 1.11 pass while 0.89 and 1.13 fail.
		Start("meter");
		Run("release btn_play", "wait 0.1", "press btn_game");
		AEGameScene.instance.m_objectDefault.transform.localScale = new Vector3(meterScale, 0.5f, 1);
		Run("release btn_game");
		Assert.Equal(result, Text("Perfect"));
	}

	[Fact]
	public void LevelsCsv_EveryRowIsALevel_FieldsSplitOnCommasAndLineEnds()
	{
		// The trailing line break adds no empty field, so four fields come back. Level 30 reads
		// 74-76 with max 200, a 0.75 scale passes, and level 31 keeps the same target.
		Assert.Equal(new[] { "a", "b", "c", "d" }, CSVReader.SplitCsvLine("a,b\r\nc,d\n"));
		Start("meter", 3f, Prefs(("Level", 29)));
		Run("release btn_play", "wait 0.1");
		Assert.Equal("Level 30", Text("Level"));
		Assert.Equal("74-76", Text("Target"));
		Assert.Equal("Max 200", Text("Max"));
		Run("press btn_game");
		AEGameScene.instance.m_objectDefault.transform.localScale = new Vector3(0.75f, 0.5f, 1);
		Run("release btn_game", "wait 4");
		Assert.Equal("Level 31", Text("Level"));
		Assert.Equal("74-76", Text("Target"));
	}
}
