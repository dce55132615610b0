using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J23..J26: what the play scenes hold beside the tank and the enemies (example/PlayContents.cs),
// played from the start: the tank driven and fired with typed keys.
public class LevelTests : Start
{
	/// A level loaded as the loading screen loads it.
	static PlayerMove Level(int n)
	{
		EnemyConLevel.isRead = 1;
		PlayerPrefs.SetInt("LI", n);
		PauseGameController.GetInstance().SetCurrentLevel(n);
		Engine.Load(n == 5 ? "play Boss_1" : n == 23 ? "play Boss_2" : n <= 12 ? "play 1_" + n : "play 2_" + (n - 12));
		return Find<PlayerMove>("Tank");
	}

	/// The level controller stopped after its first step (its pool cleared): no wave comes.
	static EnemyConLevel NoWaves()
	{
		Type("frames 1");
		EnemyConLevel c = Find<EnemyConLevel>("EnemyCtrl");
		c.enabled = false;
		return c;
	}

	/// Arrow keys, x first, then z.
	static void DriveTo(PlayerMove p, Vector3 to)
	{
		int dx = Mathf.RoundToInt((to.x - p.transform.position.x) / (p.movespeed * Engine.Step));
		int dz = Mathf.RoundToInt((to.z - p.transform.position.z) / (p.movespeed * Engine.Step));
		if (dx != 0) Type("key " + (dx > 0 ? "RightArrow " : "LeftArrow ") + Math.Abs(dx));
		if (dz != 0) Type("key " + (dz > 0 ? "UpArrow " : "DownArrow ") + Math.Abs(dz));
	}

	static T[] All<T>() where T : Component
	{
		return Engine.All.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	[Fact]
	public void J23_SupplyBoxGivesItsBuffAndAFallenEnemysCrystalIsPickedUp()
	{
		PlayerPrefs.SetInt("PN1", 1);
		PlayerMove p = Level(1);
		EnemyConLevel waves = NoWaves();
		// The box opens at once and shows its buff half a second later; the tank drives into it.
		Type("frames 30", "key LeftArrow 35");
		BoxController box = All<BoxController>().OrderByDescending(b => b.transform.position.x).First();
		TankCollider tc = p.TC;
		Assert.False(box.gameObject.activeSelf);
		int[] seconds = { tc.jiaqianIndex, tc.jiaxueIndex, tc.jiagongjiIndex, tc.jiasuIndex };
		Assert.Equal(new[] { 2, 5, 8, 8 }[box.i], seconds[box.i]);
		Assert.Equal(box.i == 2 ? 1.5f : 1f, tc.MultiDama);
		Assert.Equal(box.i == 3 ? 7.5f : 5f, p.movespeed);
		Type("frames 450");
		Assert.Equal(1f, tc.MultiDama);
		Assert.Equal(5f, p.movespeed);

		// The drops of the level's start are gone after 15 s; then the first wave comes, the air
		// strike fells it, and the tank drives onto a crystal where an enemy fell.
		Type("frames 320");
		waves.enabled = true;
		Type("frames 200", "tap Tank kongxi");
		NavMesh fallen = waves.EnmBornCode.Navs.First(n => n != null && n.CrystalPos[0].GetComponent<CrystalControllerNew>().isUsed);
		Transform crystal = fallen.CrystalPos[0];
		Assert.Equal(fallen.CrsBornPos, crystal.position);
		// What the crystals lying there give, by frame: 25 crystals, or one of the four items.
		PackedSprite[] lying = All<CrystalControllerNew>().Where(c => c.isUsed).Select(c => c.GetComponent<PackedSprite>()).Where(c => !c.IsHidden()).ToArray();
		Func<int[]> owned = () => new[] { PlayerPrefs.GetInt("Crystal") / 25 }.Concat(Enumerable.Range(1, 4).Select(k => PlayerPrefs.GetInt("NowPN" + k))).ToArray();
		int[] before = owned();
		DriveTo(p, crystal.position);
		Type("frames 50");
		PackedSprite[] picked = lying.Where(c => c.IsHidden()).ToArray();
		Assert.Contains(crystal.GetComponent<PackedSprite>(), picked);
		Assert.Equal(before.Select((n, k) => n + picked.Count(c => c.CurAnimIndex == k)), owned());
	}

	[Fact]
	public void ASecondSpeedBoxWhileTheFirstRunsEndsWithTheTanksOwnSpeed()
	{
		PlayerMove p = Level(1);
		NoWaves();
		Type("frames 30");
		foreach (BoxController b in All<BoxController>()) b.i = 3;
		// Through the first two boxes west of the start.
		Type("key LeftArrow 60");
		Assert.Equal(7.5f, p.movespeed);
		Assert.InRange(p.TC.jiasuIndex, 15, 16);
		Type("frames 1000");
		Assert.Equal(5f, p.movespeed);
	}

	[Fact]
	public void ALaserShotEndsAfterOneAndAHalfSecondsAlsoWhenAWallEndedItsLastFlight()
	{
		PlayerPrefs.SetInt("WL6", 1);
		PlayerMove p = Level(1);
		NoWaves();
		// North from the start, along the line of its parking place (OP's x).
		Type("tap Tank jiguang", "tap Tank kaihuo", "frames 80");
		Assert.All(p.LaserBullet, l => Assert.False(l.gameObject.activeSelf));
		// Each shot stopped by a wall ahead, then each fired again with nothing ahead.
		Type("add Wall BoxCollider position=0,0,2");
		for (int i = 0; i < 3; i++) Type("tap Tank kaihuo", "frames 80");
		Engine.All.Last(g => g.name == "Wall").SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			Type("tap Tank kaihuo", "frames 5");
			Assert.Contains(p.LaserBullet, l => l.gameObject.activeSelf);
			Type("frames 75");
			Assert.All(p.LaserBullet, l => Assert.False(l.gameObject.activeSelf));
		}
	}

	[Fact]
	public void AnEnemyLaserShotEndsAfterOneAndAHalfSecondsAlsoWhenItsLastFlightEndedEarly()
	{
		Level(21);
		NoWaves();
		// North, away from the tank, along the line of its parking place (OP's x).
		GameObject shot = All<LaserBulletNew>()[0].gameObject;
		shot.transform.position = new Vector3(0, 0, 3);
		shot.SetActive(true);
		Type("frames 80");
		Assert.False(shot.activeSelf);
		// Hidden early (as by a wall), then fired again.
		shot.SetActive(true);
		Type("frames 10");
		shot.SetActive(false);
		shot.SetActive(true);
		Type("frames 80");
		Assert.False(shot.activeSelf);
	}

	[Fact]
	public void J24_SceneryNorthOfTheStartFallsToGunfireOnce()
	{
		Level(1);
		NoWaves();
		// One of each kind 3 apart at z = 6: drive 3 east, face north, fire.
		Component[] lane = Engine.All.Where(g => g.transform.position.z == 6 && g.transform.parent == null).OrderBy(g => g.transform.position.x)
			.Select(g => g.GetComponents<MonoBehaviour>().First()).ToArray();
		Assert.Equal(new[] { "poorBuilding", "icyBuilding", "CarController", "DuqiController", "RanliaoController", "BinggongchangDead", "OilController" },
			lane.Select(c => c.GetType().Name));
		foreach (Component c in lane)
		{
			Type("key RightArrow 30", "key UpArrow 1", "key Space 80");
			Assert.True((bool)c.GetType().GetField("isDead").GetValue(c));
			PackedSprite wreck = (PackedSprite)(c.GetType().GetField("Canhai") ?? c.GetType().GetField("CanHai")).GetValue(c);
			Assert.False(wreck.IsHidden());
			// Some twenty rounds at the house: it fell once.
			if (c is poorBuilding) Assert.Equal(1, PlayerPrefs.GetInt("HouseCount"));
		}
	}

	[Fact]
	public void HouseOnLevel2LetsOutAFlameThatTheTankCollects()
	{
		PlayerMove p = Level(2);
		NoWaves();
		Type("key RightArrow 30", "key UpArrow 1", "key Space 60");
		HuoyanCollection flame = All<HuoyanCollection>().First(f => f.gameObject.activeSelf);
		Assert.Equal(new Vector3(3, 0, 6), flame.transform.position);
		Type("key UpArrow 50", "frames 50");
		Assert.False(flame.gameObject.activeSelf);
		Assert.Equal(" 1 / 8", p.TC.HuoyanText.Text);
	}

	[Fact]
	public void J25_VentBurnsAndAMineBlowsUnderTheTankThatStays()
	{
		PlayerMove p = Level(1);
		NoWaves();
		Type("key RightArrow 90", "key DownArrow 40", "frames 250");
		Assert.Equal(1990, p.myc.HP);
		// Over the mine at (9, -10) and on: it blows behind the tank.
		Type("key DownArrow 120", "frames 60");
		Assert.Equal(1990, p.myc.HP);
		// Back onto it, and staying.
		Type("key UpArrow 60", "frames 60");
		Assert.Equal(1290, p.myc.HP);
	}

	[Fact]
	public void RocketBarrageMarksTheTanksSpotAndLetsGoOfATankThatLeftIt()
	{
		PlayerMove p = Level(4);
		Enemy_Huojian launcher = null;
		for (int i = 0; i < 600 && launcher == null; i++)
		{
			Type("frames 1");
			launcher = All<Enemy_Huojian>().FirstOrDefault(h => h.hongzhaCode.isHongzha);
		}
		Assert.Equal(p.transform.position, launcher.ZB.position);
		// Its rockets fly ahead at 15 a second, not with the soldier.
		Vector3 rocket = launcher.Daodan[0].position;
		Type("key RightArrow 25");
		Assert.Equal(15 * 25 * Engine.Step, Vector3.Distance(rocket, launcher.Daodan[0].position), 2);
		Assert.False(launcher.hongzhaCode.isHongzha);
	}

	[Fact]
	public void J26_TurretBossShootsAndFallsToTheUpgradedGunAndTheLevelIsWon()
	{
		PlayerPrefs.SetFloat("Dama_machinegun", 200000);
		PlayerMove p = Level(11);
		NoWaves();
		Boss1Controller boss = Find<Boss1Controller>("Enemy");
		// South towards the boss, under its volleys and laser.
		Type("key DownArrow 80", "frames 600");
		Assert.True(p.myc.HP < 2000 - 500);
		Assert.Equal(1, p.TC.JGIndex);
		Type("key Space 1", "frames 60");
		Assert.True(boss.HP < 1);
		Assert.True(p.WinPanel.IsShown);
	}

	[Fact]
	public void Level18IsWonWhenBothTurretsAreDownAndLevel5sTurretTakesNoGunfire()
	{
		PlayerPrefs.SetFloat("Dama_machinegun", 200000);
		PlayerMove p = Level(18);
		NoWaves();
		Boss1Controller[] bosses = All<Boss1Controller>().OrderBy(b => b.transform.position.x).ToArray();
		Type("key DownArrow 1", "key Space 1", "frames 80");
		Assert.Equal(0, bosses[0].BossHP.Value);
		Assert.False(p.WinPanel.IsShown);
		Type("key RightArrow 100", "key DownArrow 1", "key Space 1", "frames 80");
		Assert.True(p.WinPanel.IsShown);

		// A turret burnt down by the flame wins nothing while the other stands.
		PlayerPrefs.SetInt("WL2", 1);
		PlayerPrefs.SetFloat("Dama_flamethrower", 200000);
		p = Level(18);
		NoWaves();
		bosses = All<Boss1Controller>().OrderBy(b => b.transform.position.x).ToArray();
		p.transform.position = bosses[0].transform.position + new Vector3(0, 0, -2);
		Type("tap Tank huoyan", "tap Tank kaihuo", "frames 60");
		Assert.True(bosses[0].HP < 1 && bosses[1].HP >= 1);
		Assert.False(p.WinPanel.IsShown);

		p = Level(5);
		NoWaves();
		Type("key DownArrow 1", "key Space 1", "frames 80");
		Assert.Equal(200000, Find<Boss1Controller>("Enemy").HP);
		// Nor does the cannon's blast.
		PlayerPrefs.SetInt("WL3", 1);
		Type("tap Tank dapao", "tap Tank kaihuo", "frames 120");
		Assert.Equal(200000, Find<Boss1Controller>("Enemy").HP);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void SpinningBossStopsAtItsKeyAndSendsItsHelicoptersOutInTurn()
	{
		Level(23);
		NoWaves();
		Boss1Controller boss = Find<Boss1Controller>("Enemy");
		Type("frames 200");
		Assert.True(boss.IsTurn);
		// A turn later its arm is back at the key: it stops, helicopter 1 goes out, fires, comes home.
		Type("frames 250");
		Assert.False(boss.IsTurn);
		Assert.Equal(boss.Feiji1T, boss.TrueFeiji);
		Type("frames 300");
		Assert.NotEqual(boss.Point1O.position, boss.Feiji1T.position);
		Assert.Contains(boss.Feiji1T.GetComponent<FeijiController>().Bullet.Skip(1), b => b.activeSelf);
		Type("frames 400");
		Assert.Equal(2, boss.FeijiNo);
		Assert.Equal(boss.Feiji2T, boss.TrueFeiji);
		Assert.Equal(boss.Point1O.position, boss.Feiji1T.position);
	}

	[Fact]
	public void Level22HelicopterShotDownCountsAndFliesAgain()
	{
		PlayerMove p = Level(22);
		NoWaves();
		FeijiController1 heli = Find<FeijiController1>("Feiji3");
		// Within the gun's reach (its eight rounds fly some 14 before they are fired again).
		DriveTo(p, heli.transform.position + new Vector3(0, 0, 12));
		Type("key Space 150");
		Assert.Equal(1, PlayerPrefs.GetInt("FeijiKill"));
		Assert.Equal("1 / 10", heli.KillText.Text);
		// Back 0.7 s later with its HP, less the last rounds that reached it.
		Type("frames 60");
		Assert.False(heli.isDead);
		Assert.InRange(heli.HP, 400, 500);
	}
}
