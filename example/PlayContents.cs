// What the play scenes hold beside the tank and the enemies: scenery, hazards, pickups, bosses.
// One layout around the tank's start for every level; the bosses and the destination only on the
// levels whose scripts are written for them (LI).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void PlayContents()
	{
		int level = PlayerPrefs.GetInt("LI");
		Vector3 o = tank.transform.position;
		PackedSprite blood = GameObject.Find("Bloodnew").GetComponent<PackedSprite>();
		GameObject exp = Sound("Exp");

		// North of the start, 3 apart: one of each kind of scenery, each shot at from x = 3, 6, ... 21.
		Type[] kinds = { typeof(poorBuilding), typeof(icyBuilding), typeof(CarController), typeof(DuqiController),
			typeof(RanliaoController), typeof(BinggongchangDead), typeof(OilController) };
		string[] tags = { "poor", "icy", "car", "duqi", "ranliao", "jidiPoor", "Untagged" };
		for (int i = 0; i < kinds.Length; i++) Scenery(kinds[i], tags[i], o + new Vector3(3 * i + 3, 0, 6), exp);
		// A row of 30 houses behind: level 10 wants 8 destroyed, levels 2, 13 and 17 8, 30 and 10 flames from them.
		for (int i = 0; i < 30; i++) Scenery(typeof(poorBuilding), "poor", o + new Vector3(2 * i - 29, 0, 14), exp);

		// West: supply boxes on the road (level 7's destination at its end).
		for (int i = 0; i < 3; i++) Put("Wall", null, o + new Vector3(-4 - 4 * i, 0, 0), 1, typeof(BoxController), typeof(BoxAidController)).tag = "box";
		if (level == 7) Trigger(Put("DestinationBox", null, o + new Vector3(-16, 0, 0), 2));

		// East: volcano vents. South: a row of 30 self-destruct mines (level 14 wants 30).
		for (int i = 0; i < 3; i++)
		{
			HuoshanPengShe vent = Trigger(Put("Huoshan", null, o + new Vector3(8 + 4 * i, 0, -4), 2, typeof(HuoshanPengShe))).GetComponent<HuoshanPengShe>();
			vent.MainCode = player;
			vent.Blood = blood;
		}
		for (int i = 0; i < 30; i++)
		{
			ZibaoDileiController mine = Trigger(Put("ZibaoDilei", null, o + new Vector3(2 * i - 29, 0, -10), 1, typeof(ZibaoDileiController))).GetComponent<ZibaoDileiController>();
			mine.MainCode = player;
			mine.Blood = blood;
			mine.soundExp = exp;
			mine.soundBloodWarning = Sound("BloodWarning");
		}

		// The turret boss, south (two on level 18, each won only with the other's slider at zero).
		if (level == 5 || level == 11 || level == 18)
		{
			Boss1Controller[] bosses = new Boss1Controller[level == 18 ? 2 : 1];
			for (int b = 0; b < bosses.Length; b++)
			{
				Boss1Controller boss = bosses[b] = Boss(o + new Vector3(10 * b, 0, -20), blood);
				boss.Eye = Put("Eye", boss.transform, Vector3.zero, 0).transform;
				boss.BP = Points(11, boss.Eye, 36);
				// The laser, aimed with the eye and held as it was aimed when fired: the tank in its
				// reach (3 to 13 ahead) is hit.
				boss.JGP1 = Put("JGP1", boss.Eye, Vector3.zero, 0).transform;
				boss.JGTP1 = Put("JGTP1", boss.transform, Vector3.zero, 0).transform;
				Trigger(Put("BossJG", boss.JGTP1, new Vector3(0, 0, 8), 10));
			}
			if (level == 18)
			{
				bosses[0].OtherHP = bosses[1].BossHP = Obj<UISlider>("BossHP", bosses[1].transform);
				bosses[1].OtherHP = bosses[0].BossHP = Obj<UISlider>("BossHP", bosses[0].transform);
			}
		}

		// The spinning boss, south: its arm ("key") stops it at the key point, then its four helicopters
		// fly their sorties one after another from their homes ("1PointO".."4PointO") and back.
		if (level == 22 || level == 23 || level == 24)
		{
			Boss1Controller boss = Boss(o + new Vector3(0, 0, -20), blood);
			// The scene's HP, which level 24 keeps (Start sets the same on 22 and 23).
			boss.HP = boss.MaxHP = 400000f;
			boss.Boss2Tra = Put("Boss2Tra", boss.transform, Vector3.zero, 0).transform;
			boss.BP = Points(11, boss.Boss2Tra, 36);
			Put("Key", boss.Boss2Tra, new Vector3(0, 0, 4), 1).tag = "key";
			Trigger(Put("KeyPoint", null, boss.transform.position + new Vector3(0, 0, 4), 1, typeof(KeyController))).GetComponent<KeyController>().Boss2 = boss;
			// The route: a half circle towards the tank's side, on the ground (Point1A gives the height).
			Transform[] route = new Transform[7];
			for (int i = 0; i < 7; i++)
				route[i] = Put("Point" + i, boss.transform, i == 0 ? Vector3.zero : new Vector3(10 * Mathf.Cos((216 - 36 * i) * Mathf.Deg2Rad), 0, 10 * Mathf.Sin((216 - 36 * i) * Mathf.Deg2Rad)), 0).transform;
			boss.Point1A = route[0]; boss.Point1B = route[1]; boss.Point1C = route[2]; boss.PointD = route[3];
			boss.PointE = route[4]; boss.PointF = route[5]; boss.PointG = route[6];
			Transform[] homes = new Transform[4], helis = new Transform[4];
			for (int i = 0; i < 4; i++)
			{
				Vector3 at = new Vector3(6 * i - 9, 0, -6);
				homes[i] = Trigger(Put((i + 1) + "PointO", boss.transform, at, 1)).transform;
				GameObject heli = Put("Feiji" + (i + 1), null, boss.transform.position + at, 1, typeof(FeijiController), typeof(FeijiController1));
				heli.tag = "feiji";
				helis[i] = heli.transform;
				FeijiController fc = heli.GetComponent<FeijiController>();
				fc.Boss2 = boss;
				fc.Bullet = Shells(7, blood);
				fc.BP = Points(7, heli.transform, 60);
				FeijiController1 shot = heli.GetComponent<FeijiController1>();
				shot.BP = homes[i];
				shot.Feiji = heli.transform;
				shot.MainCode = player;
				shot.soundExp = exp;
				Obj<Boss_Aircraft>("FeijiSprite" + (i + 1)).FP = heli.transform;
			}
			boss.Point1O = homes[0]; boss.Point2O = homes[1]; boss.Point3O = homes[2]; boss.Point4O = homes[3];
			boss.Feiji1T = helis[0]; boss.Feiji2T = helis[1]; boss.Feiji3T = helis[2]; boss.Feiji4T = helis[3];
		}
	}

	/// A new object placed under parent (or in the world), with a box of that size when size > 0.
	static GameObject Put(string name, Transform parent, Vector3 at, float size, params Type[] scripts)
	{
		GameObject g = Obj(name, parent, scripts);
		g.transform.localPosition = at;
		if (size > 0) g.AddComponent<BoxCollider>().size = Vector3.one * size;
		return g;
	}

	static GameObject Trigger(GameObject g)
	{
		g.collider.isTrigger = true;
		return g;
	}

	/// A sound of the scene, under "Music" as the tank's own are.
	static GameObject Sound(string name)
	{
		Transform music = GameObject.Find("Music").transform, t = music.Find(name);
		return t != null ? t.gameObject : Obj(name, music, typeof(AudioSource));
	}

	/// A piece of scenery the weapons know by name ("Wall", oil drums "Collider") and tag; a house
	/// keeps a flame (its first child) that it lets out when it falls on levels 2, 13 and 17.
	static void Scenery(Type kind, string tag, Vector3 at, GameObject sound)
	{
		GameObject g = Put(kind == typeof(OilController) ? "Collider" : "Wall", null, at, 1.5f, kind);
		g.tag = tag;
		if (kind.GetField("soundExp") != null) kind.GetField("soundExp").SetValue(g.GetComponent(kind), sound);
		if (kind == typeof(poorBuilding)) Trigger(Put("HuoyanCol", g.transform, Vector3.zero, 1, typeof(HuoyanCollection)));
	}

	/// A boss: an "Enemy" tagged "boss" that the weapons hurt, aiming at the tank, firing a volley
	/// of ten shells.
	static Boss1Controller Boss(Vector3 at, PackedSprite blood)
	{
		GameObject g = Put("Enemy", null, at, 3, typeof(Boss1Controller));
		g.tag = "boss";
		Boss1Controller boss = g.GetComponent<Boss1Controller>();
		boss.TC = tank.GetComponent<TankCollider>();
		boss.MainCode = player;
		boss.Target = tank.transform;
		boss.Blood = blood;
		boss.MainCamera = Camera.main;
		boss.soundBossFire = Sound("BossFire");
		boss.soundBossMove = Sound("BossMove");
		boss.soundChopper = Sound("Chopper");
		boss.Bullet = Shells(11, blood);
		return boss;
	}

	/// Shells 1..n-1 (the code fires from 1): enemy rounds that fly ahead and hurt the tank.
	static GameObject[] Shells(int n, PackedSprite blood)
	{
		GameObject[] shells = new GameObject[n];
		for (int i = 1; i < n; i++)
		{
			shells[i] = Trigger(Put("BossBullet", null, Vector3.zero, 0.5f, typeof(EnemyBullet_Dazui)));
			EnemyBullet_Dazui b = shells[i].GetComponent<EnemyBullet_Dazui>();
			b.MainCode = player;
			b.EnemyCtrl = enemyCtrl;
			b.Blood = new[] { blood };
		}
		return shells;
	}

	/// Firing points 1..n-1 under parent, turned step degrees apart.
	static Transform[] Points(int n, Transform parent, float step)
	{
		Transform[] p = new Transform[n];
		for (int i = 1; i < n; i++)
		{
			p[i] = Put("Gun" + i, parent, Vector3.zero, 0).transform;
			p[i].localRotation = Quaternion.Euler(0, step * i, 0);
		}
		return p;
	}
}
