using UnityEngine;
using System.Collections;

/// <summary>
/// The tank's live state: HP and the chosen weapon (1 machine gun, 2 cannon, 3 canister,
/// 4 flamethrower, 5 laser, 6 ricochet).
/// </summary>
[System.Serializable]
public class MyCar {
	public float HP;
	public int WeaponIndex = 1;
}

/// <summary>
/// The player's tank: moves, fires the chosen weapon, uses the items, begins and pauses play and
/// ends the level once.
/// </summary>
public class PlayerMove : MonoBehaviour {
	public static int SoundIndex;
	public static bool isPause;
	public MyCar myc = new MyCar();
	public float HPupbound = 2000f;
	public float movespeed = 5f;
	public PackedSprite HP;//血条
	public bool isHudun;
	public bool isBegin;
	public bool kongxiEnabled;
	public int KillEnemy;
	public int Score;
	public Transform BP;//发射点
	public UIButton PauseBtn;
	public SpriteText DileiKillText;
	public TankCollider TC;
	public EnemyConLevel EnemyCtrl;
	public Transform[] MachineGunBullet;//子弹组
	public Transform[] CannonBullet;
	public CanisterGunBullet[] CanisterBullet;
	public FlameGunBullet FlameBullet;
	public Transform[] LaserBullet;
	public Transform[] BounceBullet;
	public DileiCnotroller[] Dilei;
	public DieliControllerNew[] DileiNew;
	public UIPanel WinPanel;
	public UIPanel LosePanel;

	private int BulletIndex;
	private int DileiIndex;
	private float Timer;
	private bool isEnd;
	private Vector3 HPscale;
	// Reload time of each weapon, and the armory's level key: WL1 machine gun, WL2 flamethrower,
	// WL3 cannon, WL4 canister, WL5 bounce, WL6 laser.
	private float[] Reload = {0, 0.12f, 1f, 0.8f, 0.4f, 1.5f, 1f};
	private string[] WL = {"", "WL1", "WL3", "WL4", "WL2", "WL6", "WL5"};

	void Start () {
		SoundIndex = PlayerPrefs.GetInt("SoundIndex");
		// The armory's HP and Speed are rates; 0 means never upgraded. Speed's rates start from a
		// base of 2 (2.05 is the armory's +5 %), so the tank moves at rate - 1 times its speed.
		if(PlayerPrefs.GetFloat("HP") != 0)
			HPupbound = HPupbound * PlayerPrefs.GetFloat("HP");
		if(PlayerPrefs.GetFloat("Speed") != 0)
			movespeed = movespeed * (PlayerPrefs.GetFloat("Speed") - 1f);
		myc.HP = HPupbound;
		HPscale = HP.transform.localScale;
		// The level starts with the items owned (PN), counted on the HUD as NowPN.
		for(int i = 1; i < 5; i++)
		{
			PlayerPrefs.SetInt("NowPN" + i, PlayerPrefs.GetInt("PN" + i));
			Refresh(i);
		}
		StartCoroutine(Kaishi());
	}

	/// <summary>
	/// One frame later, after EnemyConLevel and Boss1Controller have paused the level in Start.
	/// </summary>
	IEnumerator Kaishi()
	{
		yield return null;
		PauseGameController.GetInstance().SetIsPaused(false);
		PauseGameController.GetInstance().SetTimeScale(1);
		isPause = false;
		isBegin = true;
		// What the level's start scored while it cleared the enemy pool is not the player's.
		Score = 0;
	}

	void Update () {
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		Timer -= Time.deltaTime;
		Vector3 dir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		if(dir != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(dir);
			transform.position += dir.normalized * movespeed * Time.deltaTime;
		}
		if(Input.GetKey(KeyCode.Space))
		{
			kaihuo();
		}
	}

	public void HPrefresh()
	{
		HP.transform.localScale = new Vector3(HPscale.x * Mathf.Max(myc.HP, 0) / HPupbound, HPscale.y, HPscale.z);
	}

	// Fire button and Space
	public void kaihuo()
	{
		if(Timer > 0 || PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		Timer = Reload[myc.WeaponIndex];
		if(myc.WeaponIndex == 1) Fa(MachineGunBullet);
		if(myc.WeaponIndex == 2) Fa(CannonBullet);
		if(myc.WeaponIndex == 3)
		{
			foreach(CanisterGunBullet c in CanisterBullet) c.CanisterFire();
		}
		if(myc.WeaponIndex == 4) StartCoroutine(FlameBullet.FlameRangeMove());
		if(myc.WeaponIndex == 5) Fa(LaserBullet);
		if(myc.WeaponIndex == 6) Fa(BounceBullet);
	}

	void Fa(Transform[] Bullet)
	{
		Transform b = Bullet[BulletIndex % Bullet.Length];
		BulletIndex++;
		b.position = new Vector3(BP.position.x, BP.position.y, BP.position.z);
		b.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z, BP.rotation.w);
		b.gameObject.SetActive(true);
	}

	// Weapon buttons; a weapon the armory has not bought can't be chosen.
	void ChangeWeapon(int i)
	{
		if(i == 1 || PlayerPrefs.GetInt(WL[i]) > 0)
			myc.WeaponIndex = i;
	}
	public void jiqiang() { ChangeWeapon(1); }
	public void dapao() { ChangeWeapon(2); }
	public void xiandan() { ChangeWeapon(3); }
	public void huoyan() { ChangeWeapon(4); }
	public void jiguang() { ChangeWeapon(5); }
	public void fantan() { ChangeWeapon(6); }

	// Items: 1 air strike, 2 mine, 3 shield, 4 repair kit.
	bool UseItem(int i)
	{
		int n = PlayerPrefs.GetInt("NowPN" + i);
		if(n < 1 || PauseGameController.GetInstance().GetIsPaused())
		{
			return false;
		}
		PlayerPrefs.SetInt("NowPN" + i, n - 1);
		PlayerPrefs.SetInt("PN" + i, PlayerPrefs.GetInt("PN" + i) - 1);
		PlayerPrefs.SetInt("PopUse", PlayerPrefs.GetInt("PopUse") + 1);
		Refresh(i);
		return true;
	}

	// Same drawing as TankCollider's: the count as a frame from 0 to 10.
	void Refresh(int i)
	{
		PackedSprite[] Nm = {TC.KongxiNm, TC.DileiNm, TC.HudunNm, TC.JiuhuxiangNm};
		Nm[i - 1].PlayAnim(Mathf.Clamp(PlayerPrefs.GetInt("NowPN" + i), 0, 10));
	}

	public void kongxi()
	{
		if(!kongxiEnabled || !UseItem(1))
		{
			return;
		}
		foreach(NavMesh enemy in EnemyCtrl.EnmBornCode.Navs)
		{
			if(enemy == null || enemy.isDead || !enemy.gameObject.activeSelf)
				continue;
			enemy.HP = 0;
			enemy.Dead();
		}
	}

	public void dilei()
	{
		if(!UseItem(2))
		{
			return;
		}
		if(Dilei.Length > 0)
		{
			DileiCnotroller d = Dilei[DileiIndex % Dilei.Length];
			DileiIndex++;
			d.gameObject.SetActive(true);
			d.transform.position = new Vector3(transform.position.x, d.transform.position.y, transform.position.z);
			d.Chusheng();
		}
		foreach(DieliControllerNew d in DileiNew) d.DileiFire();
	}

	public void hudun()
	{
		if(UseItem(3))
		{
			// A shield used while one is up holds its full time from now.
			StopCoroutine("Hudun");
			StartCoroutine("Hudun");
		}
	}

	IEnumerator Hudun()
	{
		isHudun = true;
		yield return new WaitForSeconds(10f);
		isHudun = false;
	}

	public void jiuhuxiang()
	{
		if(UseItem(4))
		{
			myc.HP = HPupbound;
			HPrefresh();
		}
	}

	// PauseBtn: pause and resume.
	public void zanting()
	{
		if(isEnd)
		{
			return;
		}
		isPause = !isPause;
		PauseGameController.GetInstance().SetIsPaused(isPause);
		PauseGameController.GetInstance().SetTimeScale(isPause ? 0 : 1);
	}

	/// <summary>
	/// Stars from the HP left: 3 from 70 %, 2 from the 30 % warning line, else 1.
	/// </summary>
	public void Win()
	{
		if(isEnd)
		{
			return;
		}
		int LevelIndex = PlayerPrefs.GetInt("LI");
		int star = 1;
		if(myc.HP >= HPupbound * 0.3f) star = 2;
		if(myc.HP >= HPupbound * 0.7f) star = 3;
		if(star > PlayerPrefs.GetInt("LR" + LevelIndex))
			PlayerPrefs.SetInt("LR" + LevelIndex, star);
		PlayerPrefs.SetInt("IU" + (LevelIndex + 1), 1);
		End(WinPanel);
	}

	public void PlayerDead()
	{
		if(isEnd)
		{
			return;
		}
		End(LosePanel);
	}

	void End(UIPanel panel)
	{
		isEnd = true;
		PlayerPrefs.SetInt("KillEnm", PlayerPrefs.GetInt("KillEnm") + KillEnemy);
		if(Score > PlayerPrefs.GetInt("WuJingScore"))
			PlayerPrefs.SetInt("WuJingScore", Score);
		PlayerPrefs.SetInt("PlayOnce", 1);
		isPause = true;
		PauseGameController.GetInstance().SetIsPaused(true);
		panel.BringIn();
	}

	// The result panel's buttons: menu, armory, depot, another try.
	public void fanhui()
	{
		Application.LoadLevel("UI");
	}
	public void binggongchang()
	{
		PlayerPrefs.SetInt("isEnterStore", 1);
		Application.LoadLevel("UI");
	}
	public void bujizhan()
	{
		PlayerPrefs.SetInt("isEnterShop", 1);
		Application.LoadLevel("UI");
	}
	public void chonglai()
	{
		UICtrl.loadName = Application.loadedLevelName;
		Application.LoadLevel("loading");
	}
}
