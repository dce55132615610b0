/*
 * Runs a boss fight chosen by the PlayerPrefs key "LI". Levels 5, 11 and 18 get a turret that
 * aims, fires bullet volleys and charges a laser. Levels 22, 23 and 24 get a spinning boss with
 * helicopters that fly a scripted route. Start sets HP and flame damage, and Update refreshes the
 * HP slider and runs timers each frame. Coroutines move phases forward by writing shared fields
 * (FeijiIndex, isJG, HP) that Update reads on the next frame. Damage comes in through BossOnFire,
 * and victory goes through Dead.
 */
using UnityEngine;
using System.Collections;
public class Boss1Controller : MonoBehaviour
{
	public Animation Boss1Animation;//bOSS动画
	public TankCollider TC;
	public PlayerMove MainCode;
	public Transform Eye;//炮台眼晴
	public Transform Boss1;//boss本身
	public Transform Target;//玩家本身
	public float HP;
	public bool isDead;//是否死亡
	public Transform JGP1;//激光点1
	public Transform JGP2;
	public Transform JGTP1;//真激光点1
	public Transform JGTP2;
	/// <summary>
	/// Timer counts non-laser time toward the next laser charge. FireTimer paces volleys and
	/// MoveTimer paces animation restarts.
	/// </summary>
	public double Timer;
	public double MoveTimer;
	public double FireTimer;
	public Animation Take;//炮台动画
	public bool isJG;//判断激光是否发射
	public PackedSprite Blood;//血少后的血条动画
	public PackedSprite XuliA;//预激光A
	public PackedSprite XuliB;//预激光B
	public PackedSprite JiguangA;//激光A
	public PackedSprite JiguangB;//激光B
	public float FlameDama; //火焰伤害
	public float DamaRate;
	/// <summary>
	/// Loop counter kept as a field and shared by both volley loops in Update.
	/// </summary>
	public int i;
	//第二个BOSS
	public GameObject[] Bullet;
	public Transform[] BP;
	public Camera MainCamera;
	public PackedSprite Smoke;
	public int LevelIndex;
	public Animation Boss2Take;
	public Animation Feiji1Take;
	public Animation Feiji2Take;
	public Animation Feiji3Take;
	public Animation Feiji4Take;
	public Transform Boss2Tra;
	public bool IsTurn;
	public Transform Feiji1T;
	public Transform Feiji2T;
	public Transform Feiji3T;
	public Transform Feiji4T;
	public NavMeshAgent Feiji1Nav;
	public Transform Point1A;//蓄力点1A
	public Transform Point1B;
	public Transform Point1C;
	public Transform PointD;
	public Transform PointE;
	public Transform PointF;
	public Transform PointG;
	public Transform Point1O;//归位点1O
	public Transform Point2O;
	public Transform Point3O;
	public Transform Point4O;
	public Transform TrueFeiji;
	/// <summary>
	/// Selects which of the four home points (Point1O..Point4O) the flying craft rises from and
	/// returns to.
	/// </summary>
	public int FeijiNo;
	//声音
	public GameObject soundChopper;//直升机
	public int soundIndex;
	public GameObject soundBossMove;
	public GameObject soundBossFire;
	
	//UI版
	public UISlider BossHP;
	public UISlider OtherHP;
	public float MaxHP;
	private bool isWin;
	
	// Use this for initialization
	void  Start ()
	{
		// Stops scaled time. Time.deltaTime reads zero, so every timer in Update stalls, and
		// WaitForSeconds in the coroutines doesn't elapse until the time scale is raised again.
		Time.timeScale = 0f;
		if (PlayerPrefs.HasKey("SoundIndex"))
        {
            soundIndex = PlayerPrefs.GetInt("SoundIndex");
        }
        else
        {
            soundIndex = 0;
        }
        LevelIndex = PlayerPrefs.GetInt("LI");
		DamaRate = PlayerPrefs.GetFloat("Dama"); //火焰装置平衡性更新
		FlameDama = PlayerPrefs.GetFloat("Dama_flamethrower");
		IsTurn = true;
		
		// GetFloat returns 0 for a missing key, so zero falls back to the defaults. With both
		// defaults, FlameDama = 195 * 2 = 390.
		if (FlameDama == 0)
            FlameDama = 195.0f; //伤害参考
        if (DamaRate == 0)
            DamaRate = 2.0f;
		FlameDama = FlameDama * DamaRate;
		//boss2血量控制
		flameHeavy = DamaRate;
		if(LevelIndex == 5 || LevelIndex == 11 || LevelIndex == 18)
		{
			HP = 200000.0f;
			MaxHP = HP;
		}
		//血量修改
		if(LevelIndex == 23 || LevelIndex == 22)
		{
			HP = 400000.0f;
			MaxHP = HP;
			StartCoroutine(TurnReset());
		}
		isDead = false;
		isJG = false;
		Timer = 0f;
		FireTimer = 0f;
		MoveTimer = 0f;
		
		Feiji1Nav = this.gameObject.GetComponent<NavMeshAgent>();

	}
	
	// Update is called once per frame
	void  Update ()
	{
		if (PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}


		//ui版
		if(HP > 1)
		{
			BossHP.Value = HP / MaxHP; 
		}
		else
		{
			BossHP.Value = 0f;
		}
		
		// Each frame closes a 2 * deltaTime share of the gap to size 10. For example, from 6 at 60
		// fps the size grows about 0.13 on the first frame.
		if(MainCamera.orthographicSize < 10 && MainCode.isBegin)
		{
			MainCamera.orthographicSize = Mathf.Lerp(MainCamera.orthographicSize,10,2f * Time.deltaTime);
		}
		
		// Level 18 has two bars, so the win needs both empty. isWin makes Dead fire only once,
		// which is why StartBurn skips Dead on this level.
		if(LevelIndex == 18 && !isWin && BossHP.Value <= 0 && OtherHP.Value <= 0)
		{
			isWin = true;
			Dead();
		}
		
		//随堆飞机
		if(LevelIndex == 23 || LevelIndex == 24 || LevelIndex == 22)
		{
			// FeijiIndex is the flight phase set by Feiji1Qifei. Phase 1 raises the craft straight
			// up at its home x/z, covering 10% of the remaining height per frame.
			if(FeijiIndex == 1)
			{
				if(TrueFeiji.position.y != Point1A.position.y)
				{
					if(FeijiNo == 1)
					{
						TrueFeiji.position = new Vector3(Point1O.position.x,Mathf.Lerp(TrueFeiji.position.y,Point1A.position.y,0.1f),Point1O.position.z);
					}
					if(FeijiNo == 2)
					{
						TrueFeiji.position = new Vector3(Point2O.position.x,Mathf.Lerp(TrueFeiji.position.y,Point1A.position.y,0.1f),Point2O.position.z);
					}
					if(FeijiNo == 3)
					{
						TrueFeiji.position = new Vector3(Point3O.position.x,Mathf.Lerp(TrueFeiji.position.y,Point1A.position.y,0.1f),Point3O.position.z);
					}
					if(FeijiNo == 4)
					{
						TrueFeiji.position = new Vector3(Point4O.position.x,Mathf.Lerp(TrueFeiji.position.y,Point1A.position.y,0.1f),Point4O.position.z);
					}
				}
			}
			if(FeijiIndex > 1)
			{
				TrueFeiji.LookAt(Target);
			}
			// Phases 2 to 7 glide across x/z toward the route points at Point1A's height, covering
			// 2% or 3% of the gap per frame. For example, at 10 units away and 0.02 the craft
			// moves 0.2 units, so speed depends on frame rate.
			if(FeijiIndex == 2)
			{
				if(TrueFeiji.position.x != Point1B.position.x)
				{
					TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,Point1B.position.x,0.02f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,Point1B.position.z,0.02f));
				}
			}
			if(FeijiIndex == 3)
			{
				if(TrueFeiji.position.x != Point1C.position.x)
				{
					TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,Point1C.position.x,0.02f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,Point1C.position.z,0.02f));
				}
			}
			if(FeijiIndex == 4)
			{
				if(TrueFeiji.position.x != PointD.position.x)
				{
					TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,PointD.position.x,0.03f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,PointD.position.z,0.03f));
				}
			}
			if(FeijiIndex == 5)
			{
				if(TrueFeiji.position.x != PointE.position.x)
				{
					TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,PointE.position.x,0.03f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,PointE.position.z,0.03f));
				}
			}
			if(FeijiIndex == 6)
			{
				if(TrueFeiji.position.x != PointF.position.x)
				{
					TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,PointF.position.x,0.03f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,PointF.position.z,0.03f));
				}
			}
			if(FeijiIndex == 7)
			{
				if(TrueFeiji.position.x != PointG.position.x)
				{
					TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,PointG.position.x,0.03f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,PointG.position.z,0.03f));
				}	
			}
			// Phase 8 flies back to the home point of the current FeijiNo.
			if(FeijiIndex == 8)
			{
				if(FeijiNo == 1)
				{
					if(TrueFeiji.position.x != Point1O.position.x)
					{
						TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,Point1O.position.x,0.02f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,Point1O.position.z,0.02f));
					}
				}
				if(FeijiNo == 2)
				{
					if(TrueFeiji.position.x != Point2O.position.x)
					{
						TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,Point2O.position.x,0.02f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,Point2O.position.z,0.02f));
					}
				}
				if(FeijiNo == 3)
				{
					if(TrueFeiji.position.x != Point3O.position.x)
					{
						TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,Point3O.position.x,0.02f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,Point3O.position.z,0.02f));
					}
				}
				if(FeijiNo == 4)
				{
					if(TrueFeiji.position.x != Point4O.position.x)
					{
						TrueFeiji.position = new Vector3(Mathf.Lerp(TrueFeiji.position.x,Point4O.position.x,0.02f),Point1A.position.y,Mathf.Lerp(TrueFeiji.position.z,Point4O.position.z,0.02f));
					}
				}
			}
			// Phase 9 snaps that craft to its home pose, resets the phase to 0 and advances
			// FeijiNo 1→2→3→4→0. When FeijiNo is 0 no case matches, so the phase stays 9.
			if(FeijiIndex == 9)
			{
				soundChopper.audio.Stop();
				switch(FeijiNo)
				{
					case 1:
					Feiji1T.transform.position = new Vector3(Point1O.position.x,Point1O.position.y,Point1O.position.z);
					Feiji1T.transform.rotation = new Quaternion(Point1O.rotation.x,Point1O.rotation.y,Point1O.rotation.z,Point1O.rotation.w);
						FeijiIndex = 0;
						FeijiNo = 2;
						break;
					case 2:
					Feiji2T.transform.position = new Vector3(Point2O.position.x,Point2O.position.y,Point2O.position.z);
					Feiji2T.transform.rotation = new Quaternion(Point2O.rotation.x,Point2O.rotation.y,Point2O.rotation.z,Point2O.rotation.w);
						FeijiIndex = 0;
						FeijiNo = 3;
						break;
					case 3:
					Feiji3T.transform.position = new Vector3(Point3O.position.x,Point3O.position.y,Point3O.position.z);
					Feiji3T.transform.rotation = new Quaternion(Point3O.rotation.x,Point3O.rotation.y,Point3O.rotation.z,Point3O.rotation.w);
						FeijiIndex = 0;
						FeijiNo = 4;
						break;
					case 4:
					Feiji4T.transform.position = new Vector3(Point4O.position.x,Point4O.position.y,Point4O.position.z);
					Feiji4T.transform.rotation = new Quaternion(Point4O.rotation.x,Point4O.rotation.y,Point4O.rotation.z,Point4O.rotation.w);
						FeijiIndex = 0;
						FeijiNo = 0;
						break;
				}
			}
			// Every 2 seconds, while IsTurn is set, bullets 1 to 10 are enabled at spawn points 1
			// to 10. Index 0 is skipped, so both arrays need at least 11 entries.
			FireTimer += Time.deltaTime;
			if(FireTimer > 2)
			{
				FireTimer = 0;
				if(IsTurn)
				{
					for(i = 1; i < 11; i++)
					{
						if(PlayerMove.SoundIndex == 0)
            			 	soundBossFire.audio.Play();
            			
            			Bullet[i].SetActive(true);
						Bullet[i].transform.position = new Vector3(BP[i].position.x,BP[i].position.y,BP[i].position.z);
						Bullet[i].transform.rotation = new Quaternion(BP[i].rotation.x,BP[i].rotation.y,BP[i].rotation.z,BP[i].rotation.w);
					}
				}
			}
			// Spins the boss 50 degrees per second about the y axis.
			if(IsTurn)
			{
				Boss2Tra.Rotate(new Vector3(0,1,0) * 50 * Time.deltaTime);
			}
			MoveTimer += Time.deltaTime;
			if(MoveTimer > 0.7)
			{
				Boss2Take.Play();
				Feiji1Take.Play();
				Feiji2Take.Play();
				Feiji3Take.Play();
				Feiji4Take.Play();
				MoveTimer = 0;
			}
		}
		// On level 18 the turret waits until MainCode.isBegin is set.
		if(LevelIndex == 11 || LevelIndex == 5 || (LevelIndex == 18 && MainCode.isBegin))
		{
			// Once the bar is empty, the turret stops aiming, firing and charging.
			if(BossHP.Value <= 0)
			{
				return;
			}
			//方向朝向设定
			Eye.LookAt(Target);
			// isJG stays true while jiguangfashe runs. That freezes volleys, turning and the
			// charge timer until the laser finishes.
			if(!isJG)
			{
				FireTimer += Time.deltaTime;
				if(FireTimer > 2)
				{
					FireTimer = 0;
					for(i = 1; i < 11; i++)
					{
            			if(PlayerMove.SoundIndex == 0)
            			 	soundBossFire.audio.Play();
            			
            			Bullet[i].SetActive(true);
						Bullet[i].transform.position = new Vector3(BP[i].position.x,BP[i].position.y,BP[i].position.z);
						Bullet[i].transform.rotation = new Quaternion(BP[i].rotation.x,BP[i].rotation.y,BP[i].rotation.z,BP[i].rotation.w);
					}
				}
				MoveTimer += Time.deltaTime;
				if(MoveTimer > 0.7)
				{
				Take.Play();
				MoveTimer = 0;
				}
				// Compares only the y components of the two quaternions. The body turns toward Eye
				// by a 0.7 * deltaTime share per frame.
				if(Boss1.rotation.y != Eye.rotation.y)
				{
					Boss1.rotation = Quaternion.Lerp(Boss1.rotation,Eye.rotation,0.7f * Time.deltaTime);
				}
				Timer += Time.deltaTime;
				// After 8 seconds of non-laser time, the smoke is hidden and the laser sequence
				// starts.
				if(Timer > 8)
				{
					Smoke.Hide(true);
					Timer = 0;
					isJG = true;
					if (!PauseGameController.GetInstance().GetIsPaused())
					{
						StartCoroutine(jiguangfashe());
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Called by StartBurn on levels other than 18, and by Update on level 18.
	/// </summary>
	public void Dead()
	{
		MainCode.Win();
	}
	
	public int FeijiIndex;
	
	/// <summary>
	/// Phases advance at 0.1, 1.1, 1.6, 2.6, 4.1, 5.6, 7.1 and 8.6 seconds. Sheji is called 1.2
	/// seconds into phases 4 to 7, each 0.3 seconds before the next move. TrueFeiji must carry a
	/// FeijiController.
	/// </summary>
	public IEnumerator Feiji1Qifei()
	{
		yield return new WaitForSeconds(0.1f);
		soundBossMove.audio.Stop();
		if(PlayerMove.SoundIndex == 0)
        	soundChopper.audio.Play();
		FeijiIndex = 1;

		yield return new WaitForSeconds(1.0f);
		FeijiIndex = 2;
		yield return new WaitForSeconds(0.5f);
		FeijiIndex = 3;
		yield return new WaitForSeconds(1.0f);
		FeijiIndex = 4;
		yield return new WaitForSeconds(1.2f);
		TrueFeiji.gameObject.GetComponent<FeijiController>().Sheji();
		yield return new WaitForSeconds(0.3f);
		FeijiIndex = 5;
		yield return new WaitForSeconds(1.2f);
		TrueFeiji.gameObject.GetComponent<FeijiController>().Sheji();
		yield return new WaitForSeconds(0.3f);
		FeijiIndex = 6;
		yield return new WaitForSeconds(1.2f);
		TrueFeiji.gameObject.GetComponent<FeijiController>().Sheji();
		yield return new WaitForSeconds(0.3f);
		FeijiIndex = 7;
		yield return new WaitForSeconds(1.2f);
		TrueFeiji.gameObject.GetComponent<FeijiController>().Sheji();
		yield return new WaitForSeconds(0.3f);
		FeijiIndex = 8;
	}
	
	/// <summary>
	/// After one scaled second, IsTurn is set and the move sound starts, except on level 22.
	/// </summary>
	IEnumerator TurnReset()
	{
		yield return new WaitForSeconds(1.0f);
		IsTurn = true;
		if(PlayerMove.SoundIndex == 0 && LevelIndex != 22)
        	soundBossMove.audio.Play();
	}
	
	public bool isBurn;
	//火焰喷射器的伤害
	public void BossOnFire()
	{
		isBurn = true;
		StartCoroutine(StartBurn());
	}
	private float flameHeavy;
	/// <summary>
	/// Damage is applied in two ticks half a second apart, and death is checked only after the
	/// second tick; on level 18 the two-boss check in Update wins instead. isBurn stays set for one
	/// second overall.
	/// </summary>
	IEnumerator StartBurn()
	{
		HP -= FlameDama * flameHeavy;
		yield return new WaitForSeconds(0.5f);
		HP -= FlameDama * flameHeavy;
		if(HP < 1 && LevelIndex != 18)
		{
			Dead();
		}
		yield return new WaitForSeconds(0.5f);
		isBurn = false;
	}
	
	private IEnumerator jiguangfashe()
	{
		yield return new WaitForSeconds(0.1f);
		// Copies the aim points' pose onto the beam points once. Nothing here updates them
		// afterwards, so the beam stays where the turret pointed at this moment.
		JGTP1.position = new Vector3(JGP1.position.x,JGP1.position.y,JGP1.position.z);
		JGTP2.position = new Vector3(JGP2.position.x,JGP2.position.y,JGP2.position.z);
		JGTP1.rotation = new Quaternion(JGP1.rotation.x,JGP1.rotation.y,JGP1.rotation.z,JGP1.rotation.w);
		JGTP2.rotation = new Quaternion(JGP2.rotation.x,JGP2.rotation.y,JGP2.rotation.z,JGP2.rotation.w);
		
		// The charge sprites show for 2 seconds, then the beam sprites replace them.
		XuliA.Hide(false);
		XuliB.Hide(false);
		XuliA.DoAnim(0);
		XuliB.DoAnim(0);
		
			yield return new WaitForSeconds(2.0f);
		
		XuliA.Hide(true);
		XuliB.Hide(true);
		JiguangA.Hide(false);
		JiguangB.Hide(false);
		JiguangA.DoAnim(0);
		JiguangB.DoAnim(0);
		
		yield return new WaitForSeconds(0.3f);
		
		// Damage lands 0.3 seconds after the beam appears. It applies only if the player is alive,
		// has no shield and TC.JGIndex is 1.
		if(MainCode.myc.HP > 0 && !MainCode.isHudun && TC.JGIndex == 1)
		{
			MainCode.myc.HP -= 500;
			// The low-HP animation plays below 30% of HPupbound. For example, with an upbound of
			// 2000 it plays below 600.
			if(MainCode.myc.HP < MainCode.HPupbound * 0.3f)
			{
				Blood.PlayAnim(0);
			}
			MainCode.HPrefresh();
			// Clamps HP to zero before the death call, so the HP display never shows a negative
			// value.
			if(MainCode.myc.HP < 1)
			{
				MainCode.HP.DoAnim(1);
				MainCode.myc.HP = 0;
				MainCode.PlayerDead();
			}
		}
		
		// Clearing isJG lets Update resume. Timer was reset when the laser began, so the next
		// charge comes after another 8 seconds of non-laser time.
		Smoke.Hide(false);
		Smoke.DoAnim(0);
		isJG = false;
	}
}
