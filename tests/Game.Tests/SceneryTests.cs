using System;
using UnityEngine;
using Xunit;

// Issue 5: fuel depots, base buildings and oil drums worn down by machine-gun rounds, blown up
// once. Issue 11: level 22's rule (the laser's upgrade is J18's, the daily reward J8's).
public class SceneryTests : Start
{
	public SceneryTests()
	{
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
}
