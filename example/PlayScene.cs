// The play scenes "play 1_1".."play 2_12", "play Boss_1", "play Boss_2": one layout, the level's data makes the difference.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// The player's tank object, its controller and the level's controller, for the level's contents.
	static GameObject tank;
	static PlayerMove player;
	static EnemyConLevel enemyCtrl;

	static void Play()
	{
		PlayCore();
		PlayContents();
	}

	/// The player, the level controller with its pool of enemies, the countdown, the weapons and
	/// mines. The play field is the plane y = 0; its colliders are tall so that heights don't matter.
	static void PlayCore()
	{
		int level = PlayerPrefs.GetInt("LI");
		bool armed = level == 9 || level == 16 || level == 21;
		Vector3 away = new Vector3(0, -50, 0);
		Vector3 tall = new Vector3(1, 10, 1);

		// Looked up by name: the sounds, the HUD's warnings and notices, the turret with its buffs.
		Transform music = Obj("Music", null).transform;
		foreach (string s in new[] { "Crystal", "BloodWarning", "Lose" }) Obj(s, music, typeof(AudioSource));
		PackedSprite blood = Obj<PackedSprite>("Bloodnew");
		Obj<UIPanel>("crystalTipPanel");
		SpriteText huojianKill = Obj<SpriteText>("HuojianKillText");
		Transform paota = Obj("Paota", Obj("Sprite Main", null).transform, typeof(PackedSprite)).transform;
		for (int i = 1; i <= 4; i++) Obj("BuffSprite" + i, paota, typeof(PackedSprite));
		Transform hud = Obj("HUD", null).transform;
		hud.position = new Vector3(0, 500, 0);
		Transform park = Obj("OP", null).transform;
		park.position = away;

		// The player: "MainCharacter/Tank", its fire points and the camera rig following it.
		tank = Obj("Tank", Obj("MainCharacter", null).transform, typeof(BoxCollider), typeof(NavMeshAgent), typeof(TankCollider), typeof(PlayerMove));
		((BoxCollider)tank.collider).size = tall;
		player = tank.GetComponent<PlayerMove>();
		TankCollider tc = tank.GetComponent<TankCollider>();
		tc.x = player;
		tc.Blood = new[] { blood };
		tc.InfoXiuLibao = Obj<SpriteText>("InfoXiuLiBao", hud);
		player.TC = tc;
		player.PauseBtn = Obj<UIButton>("PauseBtn", hud);
		Obj("EP", tank.transform);
		Transform[] bp = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			bp[i] = Obj("BP" + (i + 1), tank.transform).transform;
			bp[i].localRotation = Quaternion.Euler(0, 12 * (i - 2), 0);
		}
		Obj<CameraCtrl>("Camera").Tank = tank.transform;
		Sounds(tc);

		// The level's controller and its spawn points: Pos, and five groups of 8 under RP..RP5.
		GameObject ctrl = Obj("EnemyCtrl", null, typeof(EnemyConLevel), typeof(EnemyBorn));
		ctrl.transform.position = hud.position;
		enemyCtrl = ctrl.GetComponent<EnemyConLevel>();
		EnemyBorn born = ctrl.GetComponent<EnemyBorn>();
		enemyCtrl.x = player;
		enemyCtrl.EnmBornCode = born;
		born.EnmRebornControlCode = enemyCtrl;
		player.EnemyCtrl = tc.EnemyCtrl = enemyCtrl;
		for (int i = 0; i < born.Pos.Length; i++)
		{
			born.Pos[i] = Obj("Pos" + i, ctrl.transform).transform;
			born.Pos[i].localPosition = Quaternion.Euler(0, 30 * i, 0) * new Vector3(0, 0, 20);
		}
		Transform[][] sons = { born.sonPos, born.sonPos2, born.sonPos3, born.sonPos4, born.sonPos5 };
		Transform[] rp = new Transform[5];
		for (int k = 0; k < 5; k++)
		{
			rp[k] = Obj("RP" + (k + 1), null).transform;
			for (int j = 0; j < 8; j++)
			{
				sons[k][j] = Obj("sonPos" + j, rp[k]).transform;
				sons[k][j].localPosition = new Vector3(2 * (j % 4) - 3, 0, 2 * (j / 4) - 1);
			}
		}
		enemyCtrl.RP = rp[0];
		enemyCtrl.RP2 = rp[1];
		enemyCtrl.RP3 = rp[2];
		enemyCtrl.RP4 = rp[3];
		enemyCtrl.RP5 = rp[4];

		// The pool of enemies: ids 1-8 tag "1", 9-13 "2", 14-17 "3", 18-20 the bomber "zhadan".
		for (int i = 1; i <= 20; i++)
		{
			string tag = i <= 8 ? "1" : i <= 13 ? "2" : i <= 17 ? "3" : "zhadan";
			GameObject e = Obj("Enemy", null, typeof(BoxCollider), typeof(NavMeshAgent), typeof(NavMesh));
			e.tag = tag;
			e.transform.position = away;
			((BoxCollider)e.collider).size = tall;
			NavMesh nav = born.Navs[i] = e.GetComponent<NavMesh>();
			nav.x = player;
			nav.EnemyCtrl = enemyCtrl;
			nav.TC = tc;
			nav.Target = tank.transform;
			nav.Player = e.transform;
			nav.OPS = new Transform[1];
			nav.HuojianKillText = huojianKill;
			for (int k = 0; k < 2; k++) nav.CrystalPos[k] = CrystalSlot(away);
			if (armed)
			{
				nav.Zuobiao = Obj("Zuobiao", e.transform, typeof(PackedSprite)).transform;
				nav.BounceSprite = Obj<PackedSprite>("BounceSprite", e.transform);
				nav.BounceSprite.gameObject.AddComponent<MeshRenderer>();
			}
			Sounds(nav);
			if (tag == "zhadan") continue;
			if (!armed) Shooter(e, nav, tag, blood, park);
			else ArmedShooter(e, nav, tag, level, blood);
		}

		// The countdown: minutes, tens of seconds (6 frames of 10 s) and seconds (10 frames of 1 s).
		Daojishi clock = Obj<Daojishi>("Daojishi", hud);
		clock.EnmCtrl = enemyCtrl;
		clock.MainCode = player;
		clock.Miao = Clock("Miao", clock.transform, 6, 0.1f);
		clock.HMiao = Clock("HMiao", clock.transform, 10, 1f);

		// The player's weapons: pools of rounds, the cannon's blasts, canister pellets (one per fire
		// point), the flame, laser shots, ricochet shells under their holder.
		player.MachineGunBullet = Enumerable.Range(0, 8).Select(i => Shot<MachineGunBullet>("MachineGunBullet", true, b => b.TC = tc).transform).ToArray();
		player.CannonBullet = Enumerable.Range(0, 3).Select(i => Shot<CannonBullet>("CannonBullet", true, b =>
			b.CannonRange = Shot<CannonRange>("CannonRange", true, r => { r.TC = tc; ((BoxCollider)r.collider).size = new Vector3(4, 10, 4); }).transform).transform).ToArray();
		player.CanisterBullet = bp.Select(p => Shot<CanisterGunBullet>("CanisterGunBullet", true, b => { b.TC = tc; b.BP = p; })).ToArray();
		player.FlameBullet = Shot<FlameGunBullet>("FlameGunBullet", true, f => { f.x = player; ((BoxCollider)f.collider).size = new Vector3(3, 10, 5); });
		Obj("Flame", player.FlameBullet.transform);
		player.FlameBullet.transform.position = away;
		player.LaserBullet = Enumerable.Range(0, 3).Select(i => Shot<LaserBullet>("LaserBullet", true, l => { l.TC = tc; l.x = player; Obj("Beam", l.transform); }, typeof(LineRenderer)).transform).ToArray();
		Transform bounce = Obj("BounceBullet", null).transform;
		player.BounceBullet = Enumerable.Range(0, 3).Select(i => Shot<BounceBullet>("BounceBullet", false, b => b.transform.parent = bounce).transform).ToArray();
		Obj("zhuodan", Obj("Zhuoda5", null).transform, typeof(PackedSprite));

		// Mines: dropped ones with their blast range, and the three launched from BP1, BP3, BP5.
		player.Dilei = Enumerable.Range(0, 3).Select(i => Shot<DileiCnotroller>("Dilei", true, d =>
		{
			DileiRange r = Shot<DileiRange>("DileiRange", true, x => { x.DC = d; x.DileiT = d.transform; x.DileiG = d.gameObject; x.OP = park; });
			r.transform.parent = d.transform;
			((BoxCollider)r.collider).size = new Vector3(4, 10, 4);
			d.gameObject.SetActive(false);
		})).ToArray();
		player.DileiNew = Enumerable.Range(1, 3).Select(i =>
		{
			DieliControllerNew d = Obj<DieliControllerNew>(i.ToString());
			d.TC = tc;
			d.OP = park;
			Obj("Ball", d.transform);
			DieleiRange r = Shot<DieleiRange>("Range", true, x => { });
			r.transform.parent = d.transform;
			((BoxCollider)r.collider).size = new Vector3(3, 10, 3);
			Sounds(d);
			return d;
		}).ToArray();
	}

	/// A drop slot of an enemy: a crystal (sprite, panel, shine children) under its holder.
	static Transform CrystalSlot(Vector3 at)
	{
		Transform holder = Obj("CrystalPos", null).transform;
		holder.position = at;
		GameObject c = Obj("Crystal", holder, typeof(BoxCollider), typeof(PackedSprite), typeof(UIPanel), typeof(Animation), typeof(CrystalControllerNew));
		c.collider.isTrigger = true;
		for (int k = 0; k < 2; k++) Obj("Shine" + k, c.transform, typeof(PackedSprite), typeof(CrystalShine));
		return c.transform;
	}

	/// The shooter of an enemy of the plain levels: "1" three rounds a burst, "2" rockets on the
	/// tank's spot, "3" one shell.
	static void Shooter(GameObject e, NavMesh nav, string tag, PackedSprite blood, Transform park)
	{
		if (tag == "1")
		{
			Enemy_Putong s = e.AddComponent<Enemy_Putong>();
			s.Nav = nav;
			s.Bullet = Enumerable.Range(0, 3).Select(i => Shot<EnemyBullet_Putong>("EnemyBullet", true, b => { b.MainCode = player; b.EnemyCtrl = enemyCtrl; b.Blood = new[] { blood }; }).gameObject).ToArray();
		}
		if (tag == "3")
		{
			Enemy_Dazui s = e.AddComponent<Enemy_Dazui>();
			s.Nav = nav;
			s.Bullet = Shot<EnemyBullet_Dazui>("EnemyBullet", true, b => { b.MainCode = player; b.EnemyCtrl = enemyCtrl; b.Blood = new[] { blood }; }).gameObject;
		}
		if (tag == "2")
		{
			Enemy_Huojian s = e.AddComponent<Enemy_Huojian>();
			s.Nav = nav;
			s.MainCode = player;
			s.EnemyCtrl = enemyCtrl;
			s.Blood = new[] { blood };
			s.ZBP = tank.transform;
			s.hongzhaCode = Shot<HongzhaRange>("ZB", true, h => { h.MainCode = player; h.Blood = s.Blood; ((BoxCollider)h.collider).size = new Vector3(3, 10, 3); });
			s.hongzhaCode.transform.position = park.position;
			s.ZB = s.hongzhaCode.transform;
			s.Daodan = new Transform[4];
			s.StartPosition = new Transform[4];
			s.HZ = new Transform[4];
			s.HZP = new Transform[4];
			s.HZSprite = new PackedSprite[4];
			Sounds(s);
		}
	}

	/// The armed enemies of levels 9, 16 and 21: their guns, as the level's weapon for the tag.
	static void ArmedShooter(GameObject e, NavMesh nav, string tag, int level, PackedSprite blood)
	{
		if (tag == "1" && level == 9)
		{
			EnemyBulletClone g = e.AddComponent<EnemyBulletClone>();
			g.Nav = nav; g.x = player; g.allBP = new Transform[9];
			g.MachineGunBullet = Enumerable.Range(0, 6).Select(i => Shot<MachineGunBulletNew>("EnemyBullet", true, b => b.MainCode = player).transform).ToArray();
			Sounds(g);
		}
		if (tag == "1" && level != 9)
		{
			FlameBulletNew f = Shot<FlameBulletNew>("HuoyanBullet", true, b => { b.MainCode = b.x = player; b.EnemyCtrl = enemyCtrl; b.Blood = blood; Obj("Fire", b.transform, typeof(ParticleSystem)); });
			f.transform.parent = e.transform;
			f.transform.localPosition = new Vector3(0, 0, 2);
			((BoxCollider)f.collider).size = new Vector3(2, 10, 3);
			nav.HuoyanBullet = f.gameObject;
		}
		if (tag == "2" && level != 21)
		{
			EnemyBulletClone2 g = e.AddComponent<EnemyBulletClone2>();
			g.Nav = nav; g.x = player; g.allBP = new Transform[9];
			g.CannonBullet = Enumerable.Range(0, 3).Select(i => Shot<CannonBulletNew>("EnemyBullet", true, b =>
				b.CannonRange = Shot<CannonRangeNew>("CannonRange", true, r => { r.MainCode = player; r.EnemyCtrl = enemyCtrl; r.Blood = blood; ((BoxCollider)r.collider).size = new Vector3(4, 10, 4); }).transform).transform).ToArray();
			Sounds(g);
		}
		if (tag == "3" && level != 21)
		{
			EnemyBulletClone3 g = e.AddComponent<EnemyBulletClone3>();
			g.Nav = nav; g.x = player; g.allBP = new Transform[9];
			g.BP3 = Obj("BP3", null).transform;
			g.CanisterBullet = Enumerable.Range(0, 5).Select(i => Shot<CanisterBulletNew>("EnemyBullet", true, b =>
			{
				b.MainCode = player; b.EnemyCtrl = enemyCtrl; b.Blood = blood;
				b.BP = Obj("BP", g.BP3).transform;
				b.BP.localRotation = Quaternion.Euler(0, 12 * (i - 2), 0);
			}).transform).ToArray();
			Sounds(g);
		}
		if (tag == "2" && level == 21)
		{
			EnemyBulletClone4 g = e.AddComponent<EnemyBulletClone4>();
			g.Nav = nav; g.x = player; g.allBP = new Transform[9];
			Transform holder = Obj("BounceGunBullet", null).transform;
			g.BounceGunBullet = Enumerable.Range(0, 6).Select(i => Shot<BouneBulletNew>("EnemyBullet", false, b =>
			{
				b.MainCode = player; b.EnemyCtrl = enemyCtrl; b.Blood = blood; b.tempRotation = holder;
				b.transform.parent = holder;
			}).transform).ToArray();
			Sounds(g);
		}
		if (tag == "3" && level == 21)
		{
			EnemyBulletClone5 g = e.AddComponent<EnemyBulletClone5>();
			g.Nav = nav; g.x = player; g.allBP = new Transform[9];
			g.LaserGunBullet = Enumerable.Range(0, 3).Select(i => Shot<LaserBulletNew>("EnemyBullet", true, b =>
			{
				b.x = player; b.EnemyCtrl = enemyCtrl; b.Blood = blood;
				Obj("Beam", b.transform);
			}, typeof(LineRenderer)).transform).ToArray();
			Sounds(g);
		}
	}

	/// A pooled shot (or range) of the scene: a box collider, the script wired by the caller, its sounds.
	static T Shot<T>(string name, bool trigger, Action<T> wire, params Type[] more) where T : Component
	{
		GameObject g = Obj(name, null, new[] { typeof(BoxCollider) }.Concat(more).Concat(new[] { typeof(T) }).ToArray());
		g.collider.isTrigger = trigger;
		T t = g.GetComponent<T>();
		wire(t);
		Sounds(t);
		return t;
	}

	/// The sounds a script plays: each an object with an AudioSource, as the scene's are.
	static void Sounds(Component c)
	{
		foreach (System.Reflection.FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("sound") && f.GetValue(c) == null)
				f.SetValue(c, Obj(f.Name, c.transform, typeof(AudioSource)));
	}

	/// A looping countdown digit, played from the start.
	static PackedSprite Clock(string name, Transform parent, int frames, float fps)
	{
		PackedSprite s = Obj<PackedSprite>(name, parent);
		s.animations = new[] { new UVAnimation { name = name, index = 0, frameCount = frames, framerate = fps, loopCycles = -1 } };
		s.playAnimOnStart = true;
		return s;
	}
}
