using System.Linq;
using UnityEngine;
using Xunit;

// The play jobs J16..J22 and J27..J29 through the start's typed lines, and the rules they rest on.
public class PlayTests : Start
{
	/// A returning player opens the menu, does these things there (the armory), picks the level
	/// and starts it: through "loading" to the level, which has begun.
	static PlayerMove Level(int n, params string[] inMenu)
	{
		PlayerPrefs.SetInt("SetInfo", 1);
		PlayerPrefs.SetInt("Crystal", 100000);
		PlayerPrefs.SetInt("IU" + n, 1);
		Engine.Load("UI");
		Type("frames 5");
		Type(inMenu);
		Type("tap UICtrl LevelSelect " + n, "tap UICtrl GameStart", "frames 3");
		return Find<PlayerMove>("Tank");
	}

	/// The armory's upgrades (weapons 1..6: machine gun, flamethrower, cannon, canister, ricochet,
	/// laser; 9 speed) or, on its items page, air strikes, mines, shields, repair kits (1..4).
	static string[] Armory(params int[] items) { return Buy(new[] { "tap UICtrl binggongchang" }, items); }
	static string[] Items(params int[] items) { return Buy(new[] { "tap UICtrl binggongchang", "tap UICtrl daoju" }, items); }
	static string[] Buy(string[] page, int[] items)
	{
		return page.Concat(items.SelectMany(x => new[] { "tap UICtrl ItemButton " + x, "tap UICtrl wuqishengji" })).ToArray();
	}

	static NavMesh[] Enemies()
	{
		return Find<EnemyConLevel>("EnemyCtrl").EnmBornCode.Navs.Where(n => n != null && n.gameObject.activeSelf).ToArray();
	}

	static void NoFault() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception")); }

	[Fact]
	public void J16_TheLevelReadsItsDataAndItsFirstWaveAppears()
	{
		PlayerMove p = Level(1);
		Assert.Equal("play 1_1", Engine.Scene);
		Assert.Contains("read index = 1", Engine.Log);
		Assert.True(p.isBegin);
		Type("frames 30");
		// Level 1's first wave: enemies 2..4 and 5..7, of kind "1" with the level's HP.
		NavMesh[] wave = Enemies();
		Assert.Equal(6, wave.Length);
		Assert.All(wave, n => Assert.True(n.tag == "1" && n.HP == 200 && Vector3.Distance(n.transform.position, p.transform.position) > 10));
		NoFault();
	}

	[Fact]
	public void J17_TheTankMovesWhileAKeyIsHeldAndTheCameraAndTurretFollow()
	{
		PlayerMove p = Level(1, Armory(9));
		// Speed level 1: the armory's +5 %.
		float speed = 5 * 1.05f;
		Assert.Equal(speed, p.movespeed, 3);
		Type("key W 20");
		Assert.True(new Vector3(0, 0, 0.4f * speed) == p.transform.position);
		Type("key D 10", "frames 1");
		Vector3 at = p.transform.position;
		Assert.Equal(0.2f * speed, at.x, 3);
		Assert.Equal(90f, p.transform.eulerAngles.y, 1);
		Assert.True(at + new Vector3(0, 9, 0) == GameObject.Find("Cam").transform.position);
		Assert.True(at + new Vector3(0, 0.1f, 0) == GameObject.Find("Sprite Main/Paota").transform.position);
	}

	[Fact]
	public void J18_EachBoughtWeaponHurtsAnEnemyWithTheArmorysDamage()
	{
		PlayerMove p = Level(1, Armory(1, 2, 3, 4, 5, 6));
		// Turned east: the shots fly along x.
		Type("key D 1", "frames 30");
		NavMesh[] wave = Enemies();
		string[] choose = { "jiqiang", "dapao", "xiandan", "huoyan", "jiguang", "fantan" };
		string[] dama = { "machinegun", "cannon", "canister", "flamethrower", "laser", "bounce" };
		// What each bullet does when never upgraded; the first upgrade does more.
		float[] never = { 50, 952, 74, 195, 7656, 1235 };
		// The cannon last: its blast stays active where it went off.
		foreach (int w in new[] { 0, 2, 3, 4, 5, 1 })
		{
			foreach (NavMesh n in wave) n.transform.position = new Vector3(-60 - 10 * w, 0, 60);
			NavMesh target = wave[w];
			// Close for the flame; far enough for the canister that only its middle pellet hits.
			target.transform.position = p.transform.position + new Vector3(w == 2 ? 8 : 3, 0, 0);
			target.HP = 20000;
			Type("tap Tank " + choose[w], "tap Tank kaihuo", "frames 25");
			Assert.Equal(w + 1, p.myc.WeaponIndex);
			double hurt = 20000 - target.HP, d = PlayerPrefs.GetFloat("Dama_" + dama[w]);
			Assert.True(hurt == d && d > never[w], dama[w] + " " + hurt);
			Type("frames 60");
		}
		NoFault();
	}

	[Fact]
	public void J19_ItemsTakeOneFromTheStockAndDoTheirWork()
	{
		PlayerMove p = Level(1, Items(1, 2, 3, 3, 4));
		Type("frames 30");
		Assert.Equal(1, PlayerPrefs.GetInt("NowPN1"));
		Type("tap Tank kongxi", "frames 1");
		Assert.Empty(Enemies());
		Assert.Equal(6, p.KillEnemy);
		Type("tap Tank dilei", "frames 1");
		Assert.True(p.Dilei[0].gameObject.activeSelf);
		Assert.True(p.DileiNew.All(d => d.gameObject.activeSelf));
		p.myc.HP = 500;
		Type("tap Tank hudun", "tap Tank jiuhuxiang");
		Assert.True(p.isHudun);
		Assert.Equal(p.HPupbound, p.myc.HP);
		// A second shield used while the first is up holds 10 s from its use.
		Type("frames 250", "tap Tank hudun", "frames 260");
		Assert.True(p.isHudun);
		for (int i = 1; i <= 4; i++) Assert.True(PlayerPrefs.GetInt("NowPN" + i) == 0 && PlayerPrefs.GetInt("PN" + i) == 0);
		Assert.Equal(0, p.TC.KongxiNm.CurAnimIndex);
		Assert.Equal(5, Achievement.PopUse());
		NoFault();
	}

	[Fact]
	public void J20_EnemiesChaseShootAndHurtTheTankUntilItIsDestroyed()
	{
		PlayerMove p = Level(1);
		Type("frames 30");
		float far = Enemies().Min(n => n.Dis);
		Type("frames 250");
		Assert.True(Enemies().Min(n => n.Dis) < far - 5);
		Assert.True(p.myc.HP < p.HPupbound);
		Assert.True(p.HP.transform.localScale.x < 1);
		p.myc.HP = 610;
		Type("frames 250");
		// Under 30 %: the warning plays.
		Assert.Equal(0, GameObject.Find("Bloodnew").GetComponent<PackedSprite>().CurAnimIndex);
		Assert.True(GameObject.Find("Music/BloodWarning").GetComponent<AudioSource>().isPlaying);
		p.myc.HP = 20;
		Type("frames 250");
		Assert.Equal(0, p.myc.HP);
		Assert.Equal(1, p.HP.CurAnimIndex);
		Assert.True(p.LosePanel.IsShown && !p.WinPanel.IsShown);
		Assert.True(PauseGameController.GetInstance().GetIsPaused());
		NoFault();
	}

	[Theory]
	[InlineData(9, 0)]
	[InlineData(16, 400)]
	[InlineData(21, 500)]
	public void J20_ArmedEnemiesOfLevels9_16_21ShootTheirWeaponsAndBombersCostTheLevelsBlow(int level, int blow)
	{
		PlayerMove p = Level(level);
		// A bomber crashing into the tank costs the level's Enemy4Dama; level 9 takes none.
		EnemyBorn born = Find<EnemyBorn>("EnemyCtrl");
		born.RebornEnm(18, 0, born.sonPos);
		Type("frames 16");
		born.Navs[18].transform.position = p.transform.position;
		Type("frames 1");
		Assert.Equal(p.HPupbound - blow, p.myc.HP);
		for (int i = 0; i < 300 && p.myc.HP >= p.HPupbound - blow; i++) Type("frames 1");
		Assert.True(p.myc.HP < p.HPupbound - blow);
		// A tank down to 1 HP is still hurt, and destroyed.
		p.myc.HP = 1;
		Type("frames 150");
		Assert.True(p.myc.HP == 0 && p.LosePanel.IsShown);
		NoFault();
	}

	[Fact]
	public void J21_EnemyDeathScoresCountsDropsAndAdvancesTheWavesToTheWin()
	{
		PlayerMove p = Level(1, Items(1, 1));
		// The drop slots are free again 15 s after the start.
		Type("frames 760");
		NavMesh first = Enemies()[0];
		Vector3 at = first.transform.position = new Vector3(-3, 0, -5);
		Type("tap Tank kongxi", "frames 1");
		Assert.Equal(6, p.KillEnemy);
		// 30 for each kill, the first too (the start's score is dropped); 1 a crystal picked up.
		Assert.InRange(p.Score, 6 * 30, 6 * 30 + 5);
		Transform crystal = first.CrystalPos[0];
		Assert.True(at == crystal.position);
		Assert.True(crystal.GetComponent<UIPanel>().IsShown && !crystal.GetComponent<PackedSprite>().IsHidden());
		Type("frames 60");
		Assert.Equal(7, Enemies().Length);
		Assert.False(p.WinPanel.IsShown);
		Type("tap Tank kongxi", "frames 1");
		Assert.Equal(13, p.KillEnemy);
		Assert.True(p.WinPanel.IsShown);
		NoFault();
	}

	[Fact]
	public void J22_ADefenceLevelRefillsTheField()
	{
		PlayerMove p = Level(8, Items(1));
		Type("frames 30");
		Assert.Equal(16, Enemies().Length);
		Type("tap Tank kongxi", "frames 1");
		Assert.Empty(Enemies());
		Type("frames 560");
		Assert.InRange(Enemies().Length, 1, 12);
		Assert.False(p.WinPanel.IsShown);
		NoFault();
	}

	/// The countdown's seconds shown as at the end of a minute, then the minute turns.
	static void MinutePasses()
	{
		Find<PackedSprite>("Miao").GetCurAnim().SetCurrentFrame(5);
		Find<PackedSprite>("HMiao").GetCurAnim().SetCurrentFrame(9);
		Type("frames 110");
	}

	[Fact]
	public void J27_TheCountdownRunsItsFiveMinutesAndWinsTheLevel()
	{
		PlayerMove p = Level(1);
		PackedSprite fen = Find<PackedSprite>("Fen"), miao = Find<PackedSprite>("Miao"), hmiao = Find<PackedSprite>("HMiao");
		Assert.Equal(4, fen.CurAnimIndex);
		Type("frames 150");
		Assert.InRange(hmiao.GetCurAnim().GetCurPosition(), 2, 3);
		Assert.Equal(0, miao.GetCurAnim().GetCurPosition());
		for (int m = 3; m >= 0; m--)
		{
			MinutePasses();
			Assert.Equal(m, fen.CurAnimIndex);
		}
		Assert.False(p.WinPanel.IsShown);
		MinutePasses();
		Assert.True(p.WinPanel.IsShown);
	}

	[Fact]
	public void J27_Level10IsNotWonAtTheEndWithoutItsEightBuildings()
	{
		PlayerMove p = Level(10);
		p.myc.HP = 1e6f;
		for (int m = 0; m < 5; m++) MinutePasses();
		Assert.False(p.WinPanel.IsShown || p.LosePanel.IsShown);
	}

	[Fact]
	public void J28_PauseFreezesTheEnemiesAndResumeFreesThem()
	{
		PlayerMove p = Level(1, Items(3));
		Type("frames 30", "tap Tank hudun", "tap Tank zanting");
		Assert.True(PlayerMove.isPause && PauseGameController.GetInstance().GetIsPaused());
		Vector3[] at = Enemies().Select(n => n.transform.position).ToArray();
		// Time stands still while paused: a shield taken before a 10.4 s pause still holds.
		Type("frames 520");
		Assert.Equal(at, Enemies().Select(n => n.transform.position));
		Assert.True(Find<PackedSprite>("HMiao").IsPaused());
		Type("tap Tank zanting", "frames 20");
		Assert.False(PlayerMove.isPause || PauseGameController.GetInstance().GetIsPaused());
		Assert.All(Enemies().Zip(at, (n, a) => n.Dis < Vector3.Distance(a, p.transform.position)), Assert.True);
		Assert.False(Find<PackedSprite>("HMiao").IsPaused());
		Assert.True(p.isHudun);
		// A pause during an enemy's burst of three ends it; after the pause the enemy aims and fires again.
		Enemy_Putong gun = null;
		for (int i = 0; i < 300 && gun == null; i++)
		{
			Type("frames 1");
			gun = Enemies().Select(n => n.GetComponent<Enemy_Putong>()).FirstOrDefault(g => g.isReload);
		}
		Type("tap Tank zanting", "tap Tank zanting");
		Assert.False(gun.isReload);
		Type("frames 80");
		Assert.True(gun.isReload);
	}

	[Fact]
	public void J29_AWonLevelIsRecordedAndTheMenuShowsItsStarsAndTheNextLevel()
	{
		PlayerMove p = Level(1, Items(1, 1));
		Type("frames 30", "tap Tank kongxi", "frames 60", "tap Tank kongxi", "frames 1");
		Assert.True(p.WinPanel.IsShown);
		Assert.Equal(3, PlayerPrefs.GetInt("LR1"));
		Assert.Equal(1, PlayerPrefs.GetInt("IU2"));
		Assert.Equal(13, Achievement.KillEnm());
		Assert.Equal(p.Score, Achievement.WuJingScore());
		Assert.Equal(1, PlayerPrefs.GetInt("PlayOnce"));
		Type("tap Tank fanhui", "frames 5");
		Assert.Equal("UI", Engine.Scene);
		UICtrl ui = Find<UICtrl>("UICtrl");
		Assert.True(ui.LevelRank[1] == 3 && ui.isUnlock[2] == 1);
		NoFault();
	}

	[Fact]
	public void J29_ALostLevelRecordsNoStarsAndOffersTheArmoryOrAnotherTry()
	{
		PlayerMove p = Level(2);
		p.myc.HP = 20;
		Type("frames 300");
		Assert.True(p.LosePanel.IsShown);
		Assert.Equal(0, PlayerPrefs.GetInt("LR2") + PlayerPrefs.GetInt("IU3"));
		// No kill, no score: what the level's start scored is not kept.
		Assert.Equal(0, Achievement.WuJingScore());
		Engine.Log.Clear();
		Type("tap Tank chonglai", "frames 5");
		Assert.Equal("play 1_2", Engine.Scene);
		Assert.Contains("read index = 2", Engine.Log);
		p = Find<PlayerMove>("Tank");
		Assert.True(p.isBegin && !p.LosePanel.IsShown);
		Type("send Tank PlayerDead", "tap Tank binggongchang", "frames 20");
		Assert.Equal("UI", Engine.Scene);
		Assert.True(Find<UIPanel>("ShopPanel").IsShown);
		Assert.Equal(0, PlayerPrefs.GetInt("isEnterStore"));
		NoFault();
	}

	[Fact]
	public void TheEndHappensOnceThoughWinIsCalledAgain()
	{
		PlayerMove p = Level(1);
		p.myc.HP = 1000;
		Type("send Tank Win", "frames 1");
		p.myc.HP = 2000;
		p.KillEnemy = 5;
		Type("send Tank Win", "send Tank PlayerDead", "tap Tank zanting");
		Assert.Equal(2, PlayerPrefs.GetInt("LR1"));
		Assert.Equal(0, Achievement.KillEnm());
		Assert.True(p.WinPanel.IsShown && !p.LosePanel.IsShown && PlayerMove.isPause);
	}

	[Fact]
	public void AnUnboughtWeaponCannotBeChosen()
	{
		PlayerMove p = Level(1, Armory(3));
		Type("tap Tank jiguang", "tap Tank huoyan", "tap Tank xiandan");
		Assert.Equal(1, p.myc.WeaponIndex);
		Type("tap Tank dapao");
		Assert.Equal(2, p.myc.WeaponIndex);
	}

	[Fact]
	public void WithNoStockAnItemDoesNothing()
	{
		PlayerMove p = Level(1);
		Type("frames 30");
		p.myc.HP = 500;
		Type("tap Tank kongxi", "tap Tank dilei", "tap Tank hudun", "tap Tank jiuhuxiang", "frames 1");
		Assert.Equal(6, Enemies().Length);
		Assert.False(p.Dilei[0].gameObject.activeSelf || p.isHudun);
		Assert.True(p.myc.HP <= 500);
		for (int i = 1; i <= 4; i++) Assert.Equal(0, PlayerPrefs.GetInt("NowPN" + i));
		Assert.Equal(0, Achievement.PopUse());
	}

	[Fact]
	public void TheShieldBlocksTheEnemiesShots()
	{
		PlayerMove p = Level(1, Items(3));
		Type("frames 200", "tap Tank hudun");
		float hp = p.myc.HP;
		Type("frames 300");
		Assert.Equal(hp, p.myc.HP);
		Type("frames 300");
		Assert.True(p.myc.HP < hp);
	}
}
