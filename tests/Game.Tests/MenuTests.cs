/*
 * Opens the Logo and UI scenes through typed lines of frames, taps, touches, keys and switches. It
 * then checks panels, PlayerPrefs, labels and the platform calls written to Engine.Log. Menu is
 * the usual entry: it writes a returning player's prefs, loads UI and runs two frames, so prefs
 * set before it are read by the new scene. Calling it again acts as a restart that keeps every
 * pref except Crystal, which it always overwrites. NoFault ends many tests to show that no
 * exception line was logged along the way.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu jobs J2..J15 through the start's typed lines, and the rules they rest on.
public class MenuTests : Start
{
	/// The menu as a returning player opens it: a level played (no intro), these crystals.
	static UICtrl Menu(int crystals = 0)
	{
		PlayerPrefs.SetInt("SetInfo", 1);
		PlayerPrefs.SetInt("PlayOnce", 1);
		// Overwritten on every call, so a test that must keep a balance across a restart passes it
		// in, as Menu(300) does after the first daily reward.
		PlayerPrefs.SetInt("Crystal", crystals);
		Engine.Load("UI");
		Type("frames 2");
		return Find<UICtrl>("UICtrl");
	}

	static bool Shown(string panel) { return Find<UIPanel>(panel).IsShown; }
	static string Text(string name) { return Find<SpriteText>(name).Text; }
	static float Z(string name) { return GameObject.Find(name).transform.localPosition.z; }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	static void NoFault() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception")); }

	[Fact]
	public void J2_FirstRunPlaysTheIntroMovieAfterALevelTheMenuFadesInAtOnce()
	{
		Engine.Load("Logo");
		Type("frames 60", "frames 150");
		// Logo runs here without Menu's prefs, and the intro movie is asked of the platform; after
		// Menu, which sets them, no movie call is logged.
		Assert.Contains("[platform] PlayFullScreenMovie kaijinew.mov", Engine.Log);
		Assert.False(Find<UIPanel>("BlackPanel").collider.enabled);
		Assert.True(Shown("kaishiyouxiPanel") && Find<AudioSource>("soundMenu").isPlaying);
		Engine.Log.Clear();
		Menu();
		Assert.DoesNotContain(Engine.Log, l => l.Contains("PlayFullScreenMovie"));
		Assert.True(Shown("kaishiyouxiPanel") && Shown("bujizhanPanel") && Find<AudioSource>("soundMenu").isPlaying);
		NoFault();
	}

	[Fact]
	public void J3_PanelsOpenBehindTheDoorsAndTheLinksAreOpened()
	{
		Menu();
		Type("tap UICtrl InfoBringIn");
		Assert.True(Shown("InfoPanel"));
		Type("tap UICtrl bangzhu");
		Assert.True(Shown("leftdoor") && Shown("rightdoor") && Shown("HelpPanel") && !Shown("InfoPanel"));
		Type("frames 110");
		Assert.False(Shown("leftdoor") || Shown("rightdoor"));
		Type("tap UICtrl backtoMainMenu", "tap UICtrl guanyuwomen");
		Assert.True(Shown("AboutusPanel") && !Shown("HelpPanel"));
		Type("tap UICtrl backtoMainMenu", "tap UICtrl gengduoyouxi", "tap UICtrl banquanshenming");
		Assert.Contains("[platform] OpenURL http://www.gamestudio.example/games/", Engine.Log);
		Assert.Contains("[platform] OpenURL http://game.publisher.example/a", Engine.Log);
		NoFault();
	}

	[Fact]
	public void J4_MusicAndSoundSwitchOffAndStaySo()
	{
		Menu();
		Type("tap UICtrl shezhi", "tap UICtrl MusicCtrl", "tap UICtrl SoundCtrl");
		Assert.True(Find<AudioSource>("soundMenu").mute);
		// Index 1 is the off state for both; the second Menu reloads the scene, and the sprite and
		// the silent sources show the setting read back.
		Assert.Equal(new[] { 1, 1 }, new[] { Pref("MusicIndex"), Pref("SoundIndex") });
		Menu();
		Type("tap UICtrl bangzhu");
		Assert.Equal(1, Find<PackedSprite>("MusicSprite").CurAnimIndex);
		Assert.False(Find<AudioSource>("soundMenu").isPlaying || Find<AudioSource>("soundButton").isPlaying);
	}

	[Fact]
	public void J5_TheArmoryUpgradesEachWeaponAndStatForItsPrice()
	{
		Menu(3000);
		Type("tap UICtrl binggongchang");
		// Each pass selects item x and then taps the upgrade, so every item is bought once at its
		// level 1 price.
		for (int x = 1; x <= 9; x++) Type("tap UICtrl ItemButton " + x, "tap UICtrl wuqishengji");
		for (int x = 1; x <= 9; x++) Assert.Equal(1, Pref("WL" + x));
		// 200 + 450 + 400 + 300 + 350 + 500 + 3 * 250: each level 1 price.
		Assert.Equal(50, Pref("Crystal"));
		// The label follows the pref: 3000 - 2950 = 50.
		Assert.Equal("50", Text("Crystal"));
		Assert.Equal(8422f, PlayerPrefs.GetFloat("Dama_laser"));
		Assert.Equal(1.1f, PlayerPrefs.GetFloat("HP"));
		NoFault();
	}

	[Fact]
	public void TooFewCrystalsOpenTheOfferThatLeadsToTheDepot()
	{
		Menu(300);
		// 300 is short of item 3's price, so the upgrade opens the offer behind a blocking panel
		// and WL3 stays 0.
		Type("tap UICtrl binggongchang", "tap UICtrl ItemButton 3", "tap UICtrl wuqishengji");
		Assert.True(Shown("MoreCrystalPanel") && Shown("BlockPanel"));
		Assert.Equal(0, Pref("WL3"));
		Type("tap TankAttribute MoreCrystal");
		Assert.True(Shown("DepotPanel") && !Shown("ShopPanel") && !Shown("MoreCrystalPanel"));
		// The item page behaves alike: 300 buys no item 1, the balance is untouched and PN1 stays
		// 0.
		Type("tap UICtrl binggongchang", "tap UICtrl daoju", "tap UICtrl ItemButton 1", "tap UICtrl wuqishengji");
		Assert.True(Shown("MoreCrystalPanel"));
		Assert.Equal(300, Pref("Crystal"));
		Assert.Equal(0, Pref("PN1"));
	}

	[Fact]
	public void AWeaponUpgradesToLevelTenAndNoFurther()
	{
		PlayerPrefs.SetInt("WL6", 9);
		Menu(100000);
		Type("tap UICtrl binggongchang", "tap UICtrl ItemButton 6", "tap UICtrl wuqishengji");
		// The balance after the one upgrade from 9 to 10; the second tap must neither raise the
		// level nor spend.
		int left = Pref("Crystal");
		Assert.Equal(10, Pref("WL6"));
		Type("tap UICtrl ItemButton 6", "tap UICtrl wuqishengji");
		Assert.Equal(10, Pref("WL6"));
		Assert.Equal(left, Pref("Crystal"));
		Assert.Equal(-203.463f, Z("Shengjiman"));
	}

	[Fact]
	public void TheArmorysPagesTurnWithAnUpwardSwipeOrTheAKey()
	{
		UICtrl ui = Menu();
		// The upward swipe at x 200 turns the page to 2, the same swipe at x 50 turns nothing, and
		// key A turns on to 3.
		Type("tap UICtrl binggongchang", "frames 50", "touch 200 250 Began", "touch 200 350 Ended");
		Assert.Equal(2, ui.PanelIndex);
		Type("touch 50 250 Began", "touch 50 350 Ended");
		Assert.Equal(2, ui.PanelIndex);
		Type("key A");
		Assert.Equal(3, ui.PanelIndex);
	}

	[Fact]
	public void J6_AirStrikesMinesShieldsAndRepairKitsAreBought()
	{
		Menu(2100);
		Type("tap UICtrl binggongchang", "tap UICtrl daoju");
		// 2100 is exactly the four items' level 1 prices together: the balance ends at 0 and Cost
		// holds the 2100 spent.
		for (int x = 1; x <= 4; x++) Type("tap UICtrl ItemButton " + x, "tap UICtrl wuqishengji");
		for (int x = 1; x <= 4; x++) Assert.Equal(1, Pref("PN" + x));
		Assert.Equal(0, Pref("Crystal"));
		Assert.Equal(2100, Pref("Cost"));
		Assert.Equal("1", Text("daojushuliang"));
	}

	[Fact]
	public void J7_TheDepotAsksThePlatformToPayAndOnlyAPaidAnswerGrants()
	{
		Menu(5);
		// Buy only sends the Pay call for pack 1 to the platform; with no answer, 50 frames later
		// neither the balance nor PN2 has changed.
		Type("tap UICtrl bujizhan", "tap PriceListener buy1", "tap PriceListener Buy");
		Assert.True(Shown("DepotPanel"));
		Assert.Contains("[platform] com.unity3d.player.UnityPlayer.currentActivity.Pay(1, 002)", Engine.Log);
		Type("frames 50");
		Assert.Equal(5, Pref("Crystal"));
		Assert.Equal(0, Pref("PN2"));
		// What the platform would answer for a paid pack 1.
		Find<PriceListener>("PriceListener").GetItem("1");
		// Pack 1 grants 30000 crystals and 20 of item 2: 5 + 30000 = 30005.
		Assert.Equal(30005, Pref("Crystal"));
		Assert.Equal(20, Pref("PN2"));
	}

	[Fact]
	public void J8_TheDailyRewardIsTakenOnceADayAndTheNextDayGivesTheStreaksNext()
	{
		Menu();
		Assert.False(Find<PackedSprite>("Kelingqu1").IsHidden());
		// The first claim of a fresh streak pays 300; Menu(300) then restarts with that balance
		// kept and the claimable sprite hidden.
		Type("tap UICtrlNew lingqujiangli");
		Assert.True(Shown("RewardPanel"));
		Assert.Equal(300, Pref("Crystal"));
		Menu(300);
		Assert.Contains("has signed", Engine.Log);
		Assert.True(Find<PackedSprite>("Kelingqu1").IsHidden());
		// A same-day restart that quit without claiming keeps the streak.
		PlayerPrefs.SetInt("SigninDays", 3);
		// LastSignin holds only a day of the month, so today, yesterday and three days ago are
		// each written as such a day.
		PlayerPrefs.SetInt("LastSignin", DateTime.Now.Day);
		PlayerPrefs.SetInt("GetGift", 0);
		Menu();
		Type("tap UICtrlNew lingqujiangli");
		Assert.Equal(3, Pref("SigninDays"));
		// A streak that missed days starts again: the 1st day's reward, the next day the 2nd's.
		PlayerPrefs.SetInt("SigninDays", 3);
		PlayerPrefs.SetInt("LastSignin", DateTime.Now.AddDays(-3).Day);
		Menu();
		Type("tap UICtrlNew lingqujiangli");
		Assert.Equal(300, Pref("Crystal"));
		PlayerPrefs.SetInt("LastSignin", DateTime.Now.AddDays(-1).Day);
		Menu(300);
		Assert.False(Find<PackedSprite>("Kelingqu1").IsHidden());
		Type("tap UICtrlNew lingqujiangli");
		// Menu(300) keeps the 300 of the restarted streak, and the second day adds 500 crystals
		// and 2 of item 2: 300 + 500 = 800.
		Assert.Equal(800, Pref("Crystal"));
		Assert.Equal(2, Pref("PN2"));
		Assert.Equal("500", Text("textShuijing"));
		// The 9th day and after keep the 8th day's reward.
		PlayerPrefs.SetInt("SigninDays", 7);
		PlayerPrefs.SetInt("LastSignin", DateTime.Now.AddDays(-1).Day);
		Menu();
		Type("tap UICtrlNew lingqujiangli");
		Assert.Equal(3000, Pref("Crystal"));
		// SigninDays 7 pays the 3000 of the 8th day, and the claim does not raise it past 7.
		Assert.Equal(7, Pref("SigninDays"));
		NoFault();
	}

	[Fact]
	public void J9_TheAchievementsPageShowsTheTotals()
	{
		PlayerPrefs.SetInt("KillEnm", 42);
		PlayerPrefs.SetInt("Cost", 700);
		PlayerPrefs.SetInt("PopUse", 3);
		Menu(100);
		Type("tap UICtrl chengjiu");
		Assert.True(Shown("AchievementPanel"));
		// sjGetCount is the crystals got: the 100 held plus the 700 spent in Cost gives 800.
		Assert.Equal(new[] { "42", "800", "700", "3" }, new[] { Text("killCount"), Text("sjGetCount"), Text("sjCostCount"), Text("propUseCount") });
	}

	[Fact]
	public void J10_TheLeaderboardIsPulledAtStartListedAndShowsTheOwnRank()
	{
		PlayerPrefs.SetString("Nickname", "Player03");
		Menu();
		Type("tap UICtrl paihangbang", "frames 1");
		Assert.True(Shown("RankingListPanel"));
		UIScrollList list = Find<UIScrollList>("scrollList");
		Assert.Equal(50, list.Count);
		// The first row's three labels are score, rank label and name; the Nickname pref set above
		// decides the own rank shown.
		Assert.Equal(new[] { "5941", "第1名", "Player01" }, Array.ConvertAll(list.GetComponentsInChildren<SpriteText>(), t => t.Text)[..3]);
		Assert.Equal("第3名", Text("myRanking"));
		NoFault();

		// A server that holds fewer than 50 players: each one is listed.
		File.WriteAllText(Path.Combine(Engine.PrefsFolder, "players.json"),
			"[{\"Name\":\"Player01\",\"ScoreAchieve\":9},{\"Name\":\"Player02\",\"ScoreAchieve\":8},{\"Name\":\"Player03\",\"ScoreAchieve\":7}]");
		// The list is read when the scenes start, so they are restarted to pick up the rewritten
		// players.json.
		Scenes.Stop();
		Scenes.Start();
		Menu();
		Type("tap UICtrl paihangbang", "frames 1");
		Assert.Equal(3, Find<UIScrollList>("scrollList").Count);
		NoFault();
	}

	[Fact]
	public void J10_AnUploadAddsTheNicknameThenUpdatesItAndAHeldOneIsRefused()
	{
		Menu();
		Type("tap UICtrlNew shangchuan");
		Assert.True(Shown("InputPanel"));
		// The first upload asks for a name, which is stored as Nickname once accepted. The next
		// tap then updates with it and opens the ranking without asking again.
		Type("type txtField Tom", "frames 1", "tap UICtrlNew queding");
		Assert.Equal("上传成功", Text("Nicheng"));
		Assert.Equal("Tom", PlayerPrefs.GetString("Nickname"));
		Type("tap UICtrlNew shangchuan", "frames 1");
		Assert.Contains("更新成功", Engine.Log);
		Assert.True(Shown("RankingListPanel"));
		PlayerPrefs.DeleteKey("Nickname"); // another phone
		// Without a stored Nickname, the same name counts as held by another player and is
		// refused, so no Nickname is stored.
		Type("tap UICtrlNew shangchuan", "type txtField Tom", "frames 1", "tap UICtrlNew queding");
		Assert.Equal("昵称已存在", Text("Nicheng"));
		Assert.False(PlayerPrefs.HasKey("Nickname"));
	}

	[Fact]
	public void J10_NoNetworkGivesTheNativeDialogAndTheErrorPanel()
	{
		try
		{
			// The finally turns the network back on, so later tests do not run offline.
			Type("network off");
			Menu();
			Type("tap UICtrl paihangbang");
			Assert.Contains(Engine.Log, l => l.StartsWith("服务器(pull)无法访问"));
			Assert.Equal(0, Find<UIScrollList>("scrollList").Count);
			NoFault(); // the native dialog was found and called
			// Uploading offline opens the error panel instead of the input panel.
			Type("tap UICtrlNew shangchuan");
			Assert.True(Shown("NetErrorPanel") && !Shown("InputPanel"));
		}
		finally { Type("network on"); }
	}

	[Fact]
	public void J11_LevelSelectKeepsLockedLevelsShowsStarsAndPagesTheMaps()
	{
		PlayerPrefs.SetInt("IU2", 1);
		PlayerPrefs.SetInt("IU13", 1);
		PlayerPrefs.SetInt("LR2", 2);
		UICtrl ui = Menu();
		// Level 3 is not unlocked, so tapping it leaves LevelIndex at 0; level 2, unlocked by IU2,
		// is selected.
		Type("tap UICtrl kaishiyouxi", "tap UICtrl LevelSelect 3");
		Assert.Equal(0, ui.LevelIndex);
		Type("tap UICtrl LevelSelect 2");
		Assert.Equal(2, ui.LevelIndex);
		Assert.Equal(new[] { 1, 2, 0 }, new[] { 1, 2, 3 }.Select(i => Find<PackedSprite>("LevelSprite" + i).CurAnimIndex));
		Assert.Equal(new[] { 100f, 0.3459836f, 0.3459836f, 100f, 500f }, new[] { 3, 4, 5, 6, 7 }.Select(i => Z("stars" + i)));
		Type("tap UICtrl TurnChengshiNext", "frames 1");
		Assert.Equal(new[] { 0f, 500f }, new[] { Z("ButtonPre"), Z("ButtonNext") });
		Type("tap UICtrl TurnXueyuan", "frames 1");
		Assert.Equal(0.05f, GameObject.Find("xueyuanListTrs").transform.position.z);
		Assert.Equal(new[] { 0f, 0f }, new[] { Z("ButtonXueyuanToChengshi"), Z("ButtonNextXueyuan") });
		// With a level of the second map chosen, the first map's list can be turned back to.
		Type("tap UICtrl LevelSelect 13", "tap UICtrl TurnChengshi", "frames 1");
		Assert.Equal(13, ui.LevelIndex);
		Assert.Equal(0.05f, GameObject.Find("chengshiListTrs").transform.position.z);
	}

	[Fact]
	public void J12_ALevelStartsThroughTheLoadingScreen()
	{
		Menu();
		// GameStart goes through the loading scene, which opens the level's scene one frame later
		// and stores the level as LI.
		Type("tap UICtrl kaishiyouxi", "tap UICtrl LevelSelect 1", "tap UICtrl GameStart");
		Assert.Equal("loading", Engine.Scene);
		Type("frames 1");
		Assert.Equal("play 1_1", Engine.Scene);
		Assert.Equal(1, Pref("LI"));
		Assert.Equal(1, PauseGameController.GetInstance().GetCurrentLevel());
	}

	[Fact]
	public void TheBossLevelsAndTheSecondMapHaveTheirScenes()
	{
		for (int i = 2; i <= 24; i++) PlayerPrefs.SetInt("IU" + i, 1);
		// All levels from 2 to 24 are unlocked above, so each pair checks only the scene name
		// UICtrl.loadName takes for that level.
		foreach (var (level, scene) in new[] { (5, "play Boss_1"), (15, "play 2_3"), (23, "play Boss_2") })
		{
			Menu();
			Type("tap UICtrl LevelSelect " + level, "tap UICtrl GameStart");
			Assert.Equal(scene, UICtrl.loadName);
		}
	}

	[Fact]
	public void J13_QuitOnThePhoneEndsTheStartWithThePrefsSaved()
	{
		Menu();
		Type("tap UICtrl ButtonEventQuit");
		Assert.Contains("[platform] com.unity3d.player.UnityPlayer.currentActivity.exitGame()", Engine.Log);
		Assert.True(Engine.QuitRequested);
		// Quitting saves PlayerPrefs to PlayerPrefs.json in the prefs folder, shown by the
		// LastSignin key, which Menu itself never sets.
		Assert.Contains("\"LastSignin\"", File.ReadAllText(Path.Combine(Engine.PrefsFolder, "PlayerPrefs.json")));
	}

	[Fact]
	public void J14_TheMenuStretchesForAKnownScreenSize()
	{
		try
		{
			// The finally puts back an 800 by 480 screen for the tests after this one.
			Type("screen 1280 720");
			Menu();
			Assert.Equal(new Vector3(1.19f, 1f, 1f), Find<AdapScreen>("AdapScreen").UI.localScale);
		}
		finally { Type("screen 800 480"); }
	}

	[Fact]
	public void J15_BackFromALevelStraightToTheArmoryOrTheDepot()
	{
		// isEnterStore leads to ShopPanel and isEnterShop to DepotPanel, and each flag is set back
		// to 0 once used.
		PlayerPrefs.SetInt("isEnterStore", 1);
		Menu();
		Type("frames 5");
		Assert.True(Shown("ShopPanel") && !Shown("DepotPanel"));
		Assert.Equal(0, Pref("isEnterStore"));
		PlayerPrefs.SetInt("isEnterShop", 1);
		Menu();
		Type("frames 5");
		Assert.True(Shown("DepotPanel") && !Shown("ShopPanel"));
		Assert.Equal(0, Pref("isEnterShop"));
	}
}
