/*
 * Places objects with typed add lines that name components and field values, then steps frames,
 * keys, clicks and messages. It checks networked shots, an AI tank's tree timing and chase, and
 * small effects by the positions, fields and platform calls they leave. Server launches a host
 * through the networking sample, so that shots count as the server's.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J30 the AITank enemy, J32 the networking sample, J33 the small scripts: placed with the start's
// add lines, driven with its frames, keys and clicks.
public class OtherTests : Start
{
	static void Server()
	{
		Type("add Net ExampleUnityNetworkingConnectToMasterServer ExampleUnityNetworkInitializeServer MasterServerIP=127.0.0.1",
			"click Launch Server");
	}

	[Fact]
	public void TheHostLaunchesSpawnsAndItsShotsDamageTheTargetUntilItsOwnerIsCut()
	{
		Server();
		Assert.Contains("Server initialized", Engine.Log);
		Assert.Contains("[platform] MasterServer.RegisterHost action supertank at 127.0.0.1:23466", Engine.Log);
		Assert.Equal("127.0.0.1", Network.natFacilitatorIP);

		// The inactive Prefabs parent keeps the Player template out of play; the spawner's clone,
		// which carries a network view, is the one that shoots.
		Type("add Prefabs active=false", "add Player WeaponScript parent=Prefabs", "add Spawner SpawnScript PlayerObject=Player",
			"add Target Damage NetworkView BoxCollider position=0,0,5 Health=20", "frames 1");
		Assert.NotNull(Find<WeaponScript>("Player(Clone)").networkView);

		// Each hit takes 10, so 20 goes to 10 and then to 0. The extra third shot neither cuts the
		// connection again nor resends health 0, as the two Single checks show.
		Type("key Mouse0 1");
		Assert.Equal(10, Find<Damage>("Target").Health);
		Assert.Contains("[platform] RPC setHealth Others 10", Engine.Log);
		Type("key Mouse0 1", "key Mouse0 1");
		Assert.Equal(0, Find<Damage>("Target").Health);
		Assert.Single(Engine.Log, "[platform] Network.CloseConnection 0");
		Assert.Single(Engine.Log, "[platform] RPC setHealth Others 0");
	}

	[Fact]
	public void AShotThatMissesOrIsNotTheServersChangesNothing()
	{
		// With no server launched, the hit leaves 100. Once the server runs, the target moved
		// aside to x 3 is missed, and no health RPC is ever sent.
		Type("add Player WeaponScript NetworkView", "add Target Damage NetworkView BoxCollider position=0,0,5", "key Mouse0 1");
		Assert.Equal(100, Find<Damage>("Target").Health);
		Server();
		Find<Damage>("Target").transform.position = new Vector3(3, 0, 5);
		Type("key Mouse0 1");
		Assert.Equal(100, Find<Damage>("Target").Health);
		Assert.DoesNotContain(Engine.Log, l => l.Contains("setHealth"));
	}

	[Fact]
	public void AnAITankTicksItsTreeFiveTimesASecondAndChasesThePlayerWithItsFrames()
	{
		Engine.Load("play 1_1");
		Transform player = GameObject.Find("Tank").transform;
		Type("add Bot AITank transPlayer=Tank position=-40,0,0", "frames 1");
		AITank tank = Find<AITank>("Bot");
		// The tree is private and is read by reflection to see when and what it last ticked.
		Behave.Runtime.Tree tree = (Behave.Runtime.Tree)typeof(AITank).GetField("myTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tank);
		// Over 49 frames, each distinct positive LastTickTime marks one tree tick; four or five
		// ticks about 0.2 apart make five a second.
		float[] ticks = Enumerable.Range(0, 49).Select(i => { Type("frames 1"); return tree.LastTickTime; }).Where(t => t > 0).Distinct().ToArray();
		Assert.InRange(ticks.Length, 4, 5);
		Assert.All(ticks.Skip(1).Zip(ticks, (a, b) => a - b), gap => Assert.InRange(gap, 0.19f, 0.23f));
		Assert.Equal(1, tree.LastTicked);
		Assert.Equal((int)BLNewBehaveLibrary0.ActionType.Unknown, tree.LastTickedAction);
		// It has moved about 3.5 from its start, and towards the player.
		Assert.InRange(Vector3.Distance(tank.transform.position, new Vector3(-40, 0, 0)), 3.4f, 3.6f);
		Assert.True(Vector3.Distance(tank.transform.position, player.position) < Vector3.Distance(new Vector3(-40, 0, 0), player.position));
		Assert.Single(tank.psGuns, g => g.CurAnimIndex == 0 && g.gameObject.activeSelf);
		// Heading east, a quarter turn: its rotation's y is sin 45°, frame 9.
		Assert.Equal(9, tank.tankBodySprite.CurAnimIndex);
	}

	[Fact]
	public void TheSpinnerTurnsAndTheStripWrapsFromLeftToRight()
	{
		Type("add Spinner LoadingRCtrl", "add Left position=-10,0,0", "add Right position=10,0,0",
			"add Strip MapMove LeftPoint=Left RightPoint=Right", "frames 16");
		// The strip moves 0.6 left each frame from x 0, so after 16 frames it is at -9.6. The next
		// step passes Left at -10 and puts it at Right, so 33 more frames give 10 - 19.8 = -9.8.
		Assert.Equal(-9.6f, GameObject.Find("Strip").transform.position.x, 3);
		Type("frames 34");
		Assert.Equal(260f, GameObject.Find("Spinner").transform.eulerAngles.z, 1);
		Assert.Equal(10f - 33 * 0.6f, GameObject.Find("Strip").transform.position.x, 3);
	}

	[Fact]
	public void TheSupplyBoxsWallBlinksInAndOutEveryPointSevenSeconds()
	{
		Type("add Box BoxAidController", "frames 1");
		UIPanel wall = GameObject.Find("Box").GetComponent<BoxAidController>().BoxWall2;
		Assert.True(wall.IsShown);
		Type("frames 36");
		Assert.False(wall.IsShown);
		Type("frames 40");
		Assert.True(wall.IsShown);
	}

	[Fact]
	public void TheBobbingLoopsItsCurveAndTheMaskSetsTheSharedMaterial()
	{
		Type("add Bob MoveAnimation curve=0:0,1:4", "add Mask AlphaCtrl MeshRenderer", "frames 75");
		Vector3 bob = GameObject.Find("Bob").transform.localPosition;
		Assert.Equal(0.5f, bob.x, 3);
		Assert.Equal(0.5f, bob.z, 3);
		Material shared = GameObject.Find("Mask").renderer.sharedMaterial;
		Assert.Equal(new[] { 0.53f, 0.38f, 0.07f }, new[] { "_CenterX", "_CenterY", "_Radius" }.Select(shared.GetFloat));
	}

	[Fact]
	public void TheWormBulletFliesFromTheWormTowardsTheEye()
	{
		Type("add Eye position=0,0,10", "add Worm position=0,0,2", "add Shot bulletmove", "frames 5");
		// shotpos is the eye's position minus the worm's, (0,0,10) - (0,0,2). The bullet moves
		// shotpos times 0.02 times 20 each frame, which is 3.2, so five frames put it at z 16.
		Assert.Equal(new Vector3(0, 0, 8), Find<bulletmove>("Shot").shotpos);
		Assert.Equal(5 * 8 * 0.02f * 20, GameObject.Find("Shot").transform.position.z, 3);
	}

	[Fact]
	public void TheCrystalShinesAfterItsAnimationStartsAndStopsWhenEaten()
	{
		Type("add Crystal Animation enabled=false", "add Shine PackedSprite CrystalShine parent=Crystal isShine=true", "frames 1");
		PackedSprite shine = Find<PackedSprite>("Shine");
		shine.animations = new[] { new UVAnimation { name = "shine", frameCount = 4, loopCycles = -1 } };
		// The first frame enables the crystal's disabled Animation. The shine stays unstarted, at
		// index -1, for 70 frames and is playing its first animation 10 frames later.
		Assert.True(GameObject.Find("Crystal").animation.enabled);
		Type("frames 70");
		Assert.Equal(-1, shine.CurAnimIndex);
		Type("frames 10");
		Assert.True(shine.IsAnimating() && shine.CurAnimIndex == 0);
		Find<CrystalShine>("Shine").isEat = true;
		Type("frames 1");
		Assert.False(shine.IsAnimating());
	}

	[Fact]
	public void TheHomingPrototypesBulletsBurstNearThePlayer()
	{
		Type("add Player position=0,0,20", "add Homing BulletCtrl transPlayer=Player", "frames 60");
		GameObject[] bullets = Engine.All.Where(g => g.name == "Bullet(Clone)").ToArray();
		// After 60 frames both fired bullets are out; five frames on, the burst sprite plays
		// within the square root of 10 of the player's z.
		Assert.Equal(2, bullets.Length);
		Assert.All(bullets, b => Assert.True(b.activeSelf));
		Type("frames 5");
		BulletCtrl ctrl = Find<BulletCtrl>("Homing");
		Assert.Equal(0, ctrl.psBulletBomb.CurAnimIndex);
		Assert.InRange(20 - ctrl.transBulletBomb.position.z, 0, Mathf.Sqrt(10));
		// Each burst bullet is fired again from the enemy.
		Assert.All(bullets, b => Assert.True(b.activeSelf && Vector3.Distance(b.transform.position, ctrl.transform.position) < 2));
	}

	[Fact]
	public void DestoryObjSetsTheIndexedAreaBitInTheFirstAgentsMask()
	{
		Type("add Agent NavMeshAgent walkableMask=1", "add T Test navMeshs=Agent", "send T DestoryObj", "send T DestoryObj");
		// The mask starts at 1 and the two sends leave 3, so bit 2 is set and bit 1 is kept.
		Assert.Equal(1 | 2, Find<NavMeshAgent>("Agent").walkableMask);
	}
}
