// The play scenes "play 1_1".."play 2_12", "play Boss_1", "play Boss_2": one layout, the level's data makes the difference.
using System;
using System.Linq;
using System.Reflection;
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

	/// The player, the level's controller with its pool of enemies, the countdown, the weapons and
	/// mines. The field is the plane y = 0 around the tank's start; its colliders are tall so that
	/// heights don't matter. The HUD and the pools' spare parts are out of the field.
	static void PlayCore()
	{
		int level = PlayerPrefs.GetInt("LI");
		bool armed = level == 9 || level == 16 || level == 21;
		Vector3 away = new Vector3(0, -50, 0), tall = new Vector3(1, 10, 1);

		// Looked up by name: the sounds, the low-HP warning, the notices, the turret with its buffs.
		Transform music = Obj("Music", null).transform;
		foreach (string s in new[] { "Crystal", "BloodWarning", "Lose" }) Obj(s, music, typeof(AudioSource));
		Obj<PackedSprite>("Bloodnew");
		Obj<UIPanel>("crystalTipPanel");
		Obj<SpriteText>("HuojianKillText");
		Transform paota = Obj("Paota", Obj("Sprite Main", null).transform, typeof(PackedSprite)).transform;
		for (int i = 1; i <= 4; i++) Obj("BuffSprite" + i, paota, typeof(PackedSprite));
		Transform hud = Obj("HUD", null).transform, park = Obj("OP", null).transform;
		park.position = away;

		// The level's controller, its spawn points Pos on a ring and five groups of 8 under RP..RP5.
		// It comes first: it reads the level's data in Start, which the tank's Start copies from.
		GameObject ctrl = Obj("EnemyCtrl", null, typeof(EnemyConLevel), typeof(EnemyBorn));
		enemyCtrl = ctrl.GetComponent<EnemyConLevel>();
		EnemyBorn born = enemyCtrl.EnmBornCode = ctrl.GetComponent<EnemyBorn>();
		for (int i = 0; i < born.Pos.Length; i++)
			(born.Pos[i] = Obj("Pos" + i, ctrl.transform).transform).localPosition = Quaternion.Euler(0, 30 * i, 0) * new Vector3(0, 0, 20);
		Transform[][] sons = { born.sonPos, born.sonPos2, born.sonPos3, born.sonPos4, born.sonPos5 };
		for (int k = 0; k < 5; k++)
		{
			Transform rp = Obj("RP" + (k + 1), null).transform;
			typeof(EnemyConLevel).GetField(k == 0 ? "RP" : "RP" + (k + 1)).SetValue(enemyCtrl, rp);
			for (int j = 0; j < 8; j++)
				(sons[k][j] = Obj("sonPos" + j, rp).transform).localPosition = new Vector3(2 * (j % 4) - 3, 0, 2 * (j / 4) - 1);
		}

		// The player, "MainCharacter/Tank": its fire points BP1..BP5 fan out ahead; the camera rig.
		tank = Obj("Tank", Obj("MainCharacter", null).transform, typeof(BoxCollider), typeof(NavMeshAgent), typeof(TankCollider), typeof(PlayerMove));
		((BoxCollider)tank.collider).size = tall;
		player = tank.GetComponent<PlayerMove>();
		player.TC = tank.GetComponent<TankCollider>();
		player.TC.Blood = new[] { GameObject.Find("Bloodnew").GetComponent<PackedSprite>() };
		player.TC.InfoXiuLibao = Obj<SpriteText>("InfoXiuLiBao", hud);
		player.PauseBtn = Obj<UIButton>("PauseBtn", hud);
		Obj("EP", tank.transform);
		Transform[] bp = new Transform[5];
		for (int i = 0; i < 5; i++)
			(bp[i] = Obj("BP" + (i + 1), tank.transform).transform).localRotation = Quaternion.Euler(0, 12 * (i - 2), 0);
		Obj<CameraCtrl>("Camera").Tank = tank.transform;
		Daojishi clock = Obj<Daojishi>("Daojishi", hud);
		clock.Miao = Clock("Miao", clock.transform, 6, 0.1f);
		clock.HMiao = Clock("HMiao", clock.transform, 10, 1f);
		Wire(player, player.TC, enemyCtrl, born, clock);

		// The pool of enemies, Navs 1..20: "1" 1-8, "2" 9-13, "3" 14-17, the bomber "zhadan" 18-20;
		// each with two crystal drop slots and its gun, waiting out of the field.
		for (int i = 1; i <= 20; i++)
		{
			GameObject e = Obj("Enemy", null, typeof(BoxCollider), typeof(NavMeshAgent), typeof(NavMesh));
			e.tag = i <= 8 ? "1" : i <= 13 ? "2" : i <= 17 ? "3" : "zhadan";
			((BoxCollider)e.collider).size = tall;
			NavMesh nav = born.Navs[i] = e.GetComponent<NavMesh>();
			nav.Target = tank.transform;
			nav.Player = e.transform;
			nav.OPS = new Transform[1];
			nav.HuojianKillText = GameObject.Find("HuojianKillText").GetComponent<SpriteText>();
			for (int k = 0; k < 2; k++) nav.CrystalPos[k] = CrystalSlot(away);
			if (armed)
			{
				nav.Zuobiao = Obj("Zuobiao", e.transform, typeof(PackedSprite)).transform;
				nav.BounceSprite = Obj("BounceSprite", e.transform, typeof(PackedSprite), typeof(MeshRenderer)).GetComponent<PackedSprite>();
			}
			Wire(nav);
			if (e.tag != "zhadan") Gun(e, armed ? level : 0, park);
			e.transform.position = away;
		}

		// The player's weapons: rounds, cannon shells with their blasts, a canister pellet for each
		// fire point, the flame, laser shots, ricochet shells under their holder.
		player.MachineGunBullet = Pool<MachineGunBullet>(8, "MachineGunBullet", true, null);
		player.CannonBullet = Pool<CannonBullet>(3, "CannonBullet", true, b => b.CannonRange = Shot<CannonRange>("CannonRange", true, 4, null).transform);
		player.CanisterBullet = bp.Select(p => Shot<CanisterGunBullet>("CanisterGunBullet", true, 1, b => b.BP = p)).ToArray();
		player.FlameBullet = Shot<FlameGunBullet>("FlameGunBullet", true, 1, f => Obj("Flame", f.transform));
		((BoxCollider)player.FlameBullet.collider).size = new Vector3(3, 10, 5);
		player.FlameBullet.transform.position = away;
		// Laser shots go back to the parking place, which their timer tells from a shot in flight.
		player.LaserBullet = Pool<LaserBullet>(3, "LaserBullet", true, l => { Obj("Beam", l.transform); l.OP = park; }, typeof(LineRenderer));
		Transform bounce = Obj("BounceBullet", null).transform;
		player.BounceBullet = Pool<BounceBullet>(3, "BounceBullet", false, b => b.transform.parent = bounce);
		Obj("zhuodan", Obj("Zhuoda5", null).transform, typeof(PackedSprite));

		// Mines: laid ones, each with its blast range, and the three launched from BP1, BP3, BP5.
		player.Dilei = Enumerable.Range(0, 3).Select(i => Shot<DileiCnotroller>("Dilei", true, 1, d =>
		{
			DileiRange r = Shot<DileiRange>("DileiRange", true, 4, x => { x.DC = d; x.DileiT = d.transform; x.DileiG = d.gameObject; x.OP = park; });
			r.transform.parent = d.transform;
			d.gameObject.SetActive(false);
		})).ToArray();
		player.DileiNew = Enumerable.Range(1, 3).Select(i =>
		{
			DieliControllerNew d = Obj<DieliControllerNew>(i.ToString());
			d.OP = park;
			Obj("Ball", d.transform);
			Shot<DieleiRange>("Range", true, 3, null).transform.parent = d.transform;
			Wire(d);
			return d;
		}).ToArray();
		hud.position = ctrl.transform.position = new Vector3(0, 500, 0);
	}

	/// A drop slot of an enemy: a crystal (sprite, panel, shine children) under its holder.
	static Transform CrystalSlot(Vector3 at)
	{
		Transform holder = Obj("CrystalPos", null).transform;
		GameObject c = Obj("Crystal", holder, typeof(BoxCollider), typeof(PackedSprite), typeof(UIPanel), typeof(Animation), typeof(CrystalControllerNew));
		c.collider.isTrigger = true;
		for (int k = 0; k < 2; k++) Obj("Shine" + k, c.transform, typeof(PackedSprite), typeof(CrystalShine));
		holder.position = at;
		return c.transform;
	}

	/// An enemy's gun. Plain levels (0): "1" bursts of three rounds, "2" rockets on the tank's spot,
	/// "3" a shell. Levels 9, 16, 21 arm "1" with a machine gun (9) or a flame, "2" with a cannon or
	/// ricochet shells (21), "3" with canister pellets or a laser (21).
	static void Gun(GameObject e, int level, Transform park)
	{
		NavMesh nav = e.GetComponent<NavMesh>();
		Type t = level == 0 ? (e.tag == "1" ? typeof(Enemy_Putong) : e.tag == "2" ? typeof(Enemy_Huojian) : typeof(Enemy_Dazui))
			: e.tag == "1" ? (level == 9 ? typeof(EnemyBulletClone) : null)
			: e.tag == "2" ? (level == 21 ? typeof(EnemyBulletClone4) : typeof(EnemyBulletClone2))
			: level == 21 ? typeof(EnemyBulletClone5) : typeof(EnemyBulletClone3);
		if (t == null)
		{
			FlameBulletNew f = Shot<FlameBulletNew>("HuoyanBullet", true, 1, b => Obj("Fire", b.transform, typeof(ParticleSystem)));
			((BoxCollider)f.collider).size = new Vector3(2, 10, 3);
			f.transform.parent = e.transform;
			f.transform.localPosition = new Vector3(0, 0, 2);
			nav.HuoyanBullet = f.gameObject;
			return;
		}
		Component g = e.AddComponent(t);
		t.GetField("Nav").SetValue(g, nav);
		if (level > 0) t.GetField("allBP").SetValue(g, new Transform[9]);
		Wire(g);
		if (g is Enemy_Putong) ((Enemy_Putong)g).Bullet = Pool<EnemyBullet_Putong>(3, "EnemyBullet", true, null).Select(b => b.gameObject).ToArray();
		if (g is Enemy_Dazui) ((Enemy_Dazui)g).Bullet = Shot<EnemyBullet_Dazui>("EnemyBullet", true, 1, null).gameObject;
		if (g is Enemy_Huojian)
		{
			Enemy_Huojian h = (Enemy_Huojian)g;
			h.ZBP = tank.transform;
			h.ZB = (h.hongzhaCode = Shot<HongzhaRange>("ZB", true, 3, null)).transform;
			h.ZB.position = park.position;
			foreach (string f in new[] { "StartPosition", "HZ", "HZP", "HZSprite" })
				t.GetField(f).SetValue(h, Array.CreateInstance(t.GetField(f).FieldType.GetElementType(), 4));
			h.Daodan = Enumerable.Range(0, 4).Select(i => Obj("Daodan" + i, null, typeof(EnemyBullet_Daodan)).transform).ToArray();
		}
		if (g is EnemyBulletClone) ((EnemyBulletClone)g).MachineGunBullet = Pool<MachineGunBulletNew>(6, "EnemyBullet", true, null);
		if (g is EnemyBulletClone2)
			((EnemyBulletClone2)g).CannonBullet = Pool<CannonBulletNew>(3, "EnemyBullet", true, b => b.CannonRange = Shot<CannonRangeNew>("CannonRange", true, 4, null).transform);
		if (g is EnemyBulletClone3)
		{
			Transform bp3 = ((EnemyBulletClone3)g).BP3 = Obj("BP3", null).transform;
			((EnemyBulletClone3)g).CanisterBullet = Enumerable.Range(0, 5).Select(i => Shot<CanisterBulletNew>("EnemyBullet", true, 1, b =>
				(b.BP = Obj("BP", bp3).transform).localRotation = Quaternion.Euler(0, 12 * (i - 2), 0)).transform).ToArray();
		}
		if (g is EnemyBulletClone4)
		{
			Transform holder = Obj("BounceGunBullet", null).transform;
			((EnemyBulletClone4)g).BounceGunBullet = Pool<BouneBulletNew>(6, "EnemyBullet", false, b => b.transform.parent = b.tempRotation = holder);
		}
		if (g is EnemyBulletClone5)
			((EnemyBulletClone5)g).LaserGunBullet = Pool<LaserBulletNew>(3, "EnemyBullet", true, b => { Obj("Beam", b.transform); b.OP = park; }, typeof(LineRenderer));
	}

	/// A shot (or blast range) of the scene: a box collider of that size, the script, its own parts
	/// (made by the caller), then the scene's shared objects.
	static T Shot<T>(string name, bool trigger, float size, Action<T> parts, params Type[] more) where T : Component
	{
		GameObject g = Obj(name, null, new[] { typeof(BoxCollider) }.Concat(more).Concat(new[] { typeof(T) }).ToArray());
		((BoxCollider)g.collider).size = new Vector3(size, size == 1 ? 1 : 10, size);
		g.collider.isTrigger = trigger;
		T t = g.GetComponent<T>();
		if (parts != null) parts(t);
		Wire(t);
		return t;
	}
	static Transform[] Pool<T>(int n, string name, bool trigger, Action<T> parts, params Type[] more) where T : Component
	{
		return Enumerable.Range(0, n).Select(i => Shot(name, trigger, 1, parts, more).transform).ToArray();
	}

	/// The scene's shared objects given to a script's unset fields: the player, its tank's
	/// collider, the level's controller, the low-HP warning sprite, and an object with an
	/// AudioSource for each sound it plays.
	static void Wire(params Component[] scripts)
	{
		foreach (Component c in scripts)
			foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.GetValue(c) == null || f.GetValue(c).Equals(null)))
			{
				Type t = f.FieldType;
				object v = t == typeof(PlayerMove) ? player : t == typeof(TankCollider) ? (object)player.TC : t == typeof(EnemyConLevel) ? enemyCtrl
					: f.Name == "Blood" ? (t.IsArray ? (object)player.TC.Blood : player.TC.Blood[0])
					: t == typeof(GameObject) && f.Name.StartsWith("sound") ? Obj(f.Name, c.transform, typeof(AudioSource)) : null;
				if (v != null) f.SetValue(c, v);
			}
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
