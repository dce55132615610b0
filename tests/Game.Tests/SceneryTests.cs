using System;
using UnityEngine;
using Xunit;

// Issue 5: fuel depots, base buildings and oil drums worn down by machine-gun rounds, blown up
// once. Issue 11: the laser's upgrade, level 22's rule and the daily reward.
public class SceneryTests : Start
{
	public SceneryTests()
	{
		PauseGameController.GetInstance().SetIsPaused(false);
		PlayerMove.SoundIndex = 0;
	}

	/// A piece of scenery with a box where rounds can hit it, its explosion sound audible.
	static T Scenery<T>(string name, string tag) where T : Component
	{
		GameObject g = Engine.Add(name, typeof(T), typeof(BoxCollider));
		g.tag = tag;
		return g.GetComponent<T>();
	}

	/// Machine-gun rounds fired into the target one after another.
	static void Shoot(Component target, int rounds)
	{
		GameObject round = Engine.Add("MachineGunBullet", typeof(MachineGunBullet), typeof(BoxCollider));
		round.collider.isTrigger = true;
		for (int i = 0; i < rounds; i++)
		{
			round.transform.position = target.transform.position;
			round.SetActive(true);
			Engine.Run(2);
		}
	}

	/// Blown up: explosion played, the sprite gone, the wreck shown, the sound heard. Further rounds
	/// change nothing: the sound is not heard again.
	static void AssertWreckTakesNoMore(Component target, Func<bool> isDead, PackedSprite exp, PackedSprite own, PackedSprite wreck, GameObject sound)
	{
		Assert.True(isDead());
		Assert.Equal(0, exp.CurAnimIndex);
		Assert.True(own.IsHidden());
		Assert.False(wreck.IsHidden());
		Assert.True(sound.audio.isPlaying);
		sound.audio.Stop();
		Shoot(target, 2);
		Assert.False(sound.audio.isPlaying);
		Assert.True(isDead());
		Assert.True(own.IsHidden());
		Assert.False(wreck.IsHidden());
	}

	[Fact]
	public void FuelDepotTakesFourRounds()
	{
		RanliaoController depot = Scenery<RanliaoController>("Wall", "ranliao");
		depot.soundExp.AddComponent<AudioSource>();
		Shoot(depot, 3);
		Assert.Equal(10, depot.HP);
		Assert.False(depot.isDead);
		Assert.True(depot.Canhai.IsHidden());
		Shoot(depot, 1);
		AssertWreckTakesNoMore(depot, () => depot.isDead, depot.Baozha, depot.Ranliao, depot.Canhai, depot.soundExp);
	}

	[Fact]
	public void BaseBuildingTakesSevenRounds()
	{
		BinggongchangDead building = Scenery<BinggongchangDead>("Wall", "jidiPoor");
		building.soundExp.AddComponent<AudioSource>();
		Shoot(building, 6);
		Assert.Equal(20, building.HP);
		Assert.False(building.isDead);
		Assert.True(building.Canhai.IsHidden());
		Shoot(building, 1);
		AssertWreckTakesNoMore(building, () => building.isDead, building.Baozha, building.Building, building.Canhai, building.soundExp);
	}

	[Fact]
	public void OilDrumGoesAtTheFirstRound()
	{
		OilController drum = Scenery<OilController>("Collider", "Untagged");
		drum.soundExp.AddComponent<AudioSource>();
		Engine.Run(1);
		Assert.True(drum.Canhai.IsHidden());
		Shoot(drum, 1);
		AssertWreckTakesNoMore(drum, () => drum.isDead, drum.Exp, drum.Can, drum.Canhai, drum.soundExp);
	}

	[Fact]
	public void LaserUpgradedInTheArmoryHitsHarderInPlay()
	{
		UICtrl ui = Engine.Add("UI", typeof(UICtrl)).GetComponent<UICtrl>();
		ui.gameObject.SetActive(false);
		ui.Kuang = new PackedSprite[10];
		Engine.Fill(ui.gameObject);
		TankAttribute armory = Engine.Add("TankAttribute", typeof(TankAttribute)).GetComponent<TankAttribute>();
		armory.gameObject.SetActive(false);
		armory.UI = ui;
		armory.Crystal = 5000;
		armory.LaserLevel = 9;
		armory.Price_laser_array = new int[11];
		armory.Price_laser_array[10] = 4000;
		armory.Dama_laser_array = new float[11];
		armory.Dama_laser_array[10] = 9000;
		armory.LaserLevelUp();
		Assert.Equal(10, PlayerPrefs.GetInt("WL6"));

		LaserBullet shot = Engine.Add("LaserBullet", typeof(LineRenderer), typeof(LaserBullet)).GetComponent<LaserBullet>();
		shot.gameObject.SetActive(true);
		Engine.Run(1);
		Assert.Equal(9000, shot.Dama);
	}

	[Theory]
	[InlineData(9, false)]
	[InlineData(10, true)]
	public void Level22EndedByTheClockIsWonOnlyWithTenAircraft(int aircraft, bool won)
	{
		PlayerPrefs.SetInt("LI", 22);
		GameObject tankObject = new GameObject("Tank");
		tankObject.SetActive(false);
		PlayerMove tank = tankObject.AddComponent<PlayerMove>();
		Engine.Fill(tankObject);
		tank.myc.HP = 100;
		GameObject enemies = new GameObject("EnemyCtrl");
		enemies.SetActive(false);
		Daojishi clock = Engine.Add("Daojishi", typeof(Daojishi)).GetComponent<Daojishi>();
		clock.MainCode = tank;
		clock.EnmCtrl = enemies.AddComponent<EnemyConLevel>();
		// The seconds as the scene's sprites count them: tens a frame each 10 s, units each second.
		clock.Miao.animations = new[] { new UVAnimation { frameCount = 6, framerate = 0.1f, loopCycles = -1 } };
		clock.HMiao.animations = new[] { new UVAnimation { frameCount = 10, framerate = 1f, loopCycles = -1 } };
		clock.Miao.PlayAnim(0);
		clock.HMiao.PlayAnim(0);
		Engine.Run(1);
		PlayerPrefs.SetInt("FeijiKill", aircraft);
		Engine.Run((int)(240 / Engine.Step) + 50);
		PauseGameController.GetInstance().SetIsPaused(false);
		Assert.Equal(won, tank.WinPanel.IsShown);
		Assert.Equal(!won, tank.LosePanel.IsShown);
	}

	[Fact]
	public void DailyRewardIsTakenOnceADayAndTheStreakGoesOn()
	{
		// Taken yesterday, the first day of the streak.
		PlayerPrefs.SetInt("SoundIndex", 1);
		PlayerPrefs.SetInt("GetGift", 1);
		PlayerPrefs.SetInt("SigninDays", 0);
		PlayerPrefs.SetInt("LastSignin", DateTime.Now.AddDays(-1).Day);
		UICtrlNew menu = null;
		Engine.Register("signin", () =>
		{
			menu = Scenes.Obj<UICtrlNew>("UICtrlNew");
			menu.ds = Scenes.Obj<DailySignin>("DailySignin");
			menu.DaySprite = new PackedSprite[9];
			menu.Kelingqu = new PackedSprite[9];
			menu.ds.psSignins = new PackedSprite[9];
			menu.ds.psOK = new PackedSprite[9];
		});
		Engine.Load("signin");
		Engine.Run(1);
		Assert.Equal(0, PlayerPrefs.GetInt("GetGift"));
		Assert.False(menu.Kelingqu[1].IsHidden());

		Engine.Deliver("UICtrlNew", "lingqujiangli");
		// DailySignin compares days of the month, so on the 1st yesterday is not seen as the day before.
		Assert.Equal(DateTime.Now.Day > 1 ? 500 : 300, PlayerPrefs.GetInt("Crystal"));
		Assert.Equal(1, PlayerPrefs.GetInt("GetGift"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("LastSignin"));

		// The game started again the same day: the reward is not offered again.
		PlayerPrefs.Save();
		Engine.Reset();
		Engine.Load("signin");
		Engine.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("GetGift"));
		Assert.True(menu.Kelingqu[1].IsHidden());
	}
}
