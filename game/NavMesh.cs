/*
 * Drives one enemy: each unpaused frame it steers the NavMeshAgent on this object toward Target or
 * holds it at Player's position, keeps the Move and turret sprite holders on Player, and about
 * twice a second picks facing animations and bullet prefabs from Player's rotation. StartBurn and
 * its Burnduration coroutine subtract fire damage from HP and call Dead once HP drops below 1.
 * Dead adds score and kills on x, updates level-specific kill counters, may drop one of two
 * crystal pickups at the death spot, then parks the object 5000 units off OP on x and z and
 * deactivates it. Reborn returns it to OP, reactivates it and refills HP and Dama by tag.
 * Behaviour branches on the current level from PauseGameController (notably 4, 8, 9, 15, 16 and
 * 21) and on the object's tag ("1", "2", "3", "zhadan").
 */
using UnityEngine;
using System.Collections;

public class NavMesh: MonoBehaviour {

	/// <summary>
	/// Shared by every instance and reset to 0 in each instance's Start; Dead raises it for tag "2"
	/// enemies on level 15 and shows it out of 50.
	/// </summary>
	private static int HuojianKill = 0;
	public GameObject HuoyanBullet;
	public PackedSprite PaotaSprite;
	public PackedSprite DapaoSprite;
	public PackedSprite XiandanSprite;
	public PackedSprite HuoyanSprite;
	public PackedSprite LaserSprite;
	public PackedSprite BounceSprite;
	public bool isZibao;
	/// <summary>
	/// Found by the object name "Tank" in Start.
	/// </summary>
	public TankCollider TankColCode;
	/// <summary>
	/// False after Start and true once Reborn has run.
	/// </summary>
	public bool isreborn;
	
	/// <summary>
	/// Set by Dead to the death position; a dropped crystal's parent is placed there.
	/// </summary>
	[HideInInspector]
	public Vector3 CrsBornPos;
	[HideInInspector]
	public Vector3 CrsBornRot;
	public GameObject poorWall;
	/// <summary>
	/// Two crystal pickup slots. Dead claims slot 0 whenever its CrystalControllerNew is not
	/// isUsed, and slot 1 only on a rare roll.
	/// </summary>
	public Transform[] CrystalPos=new Transform[2];
	public PackedSprite[] ChongshengAnim=new PackedSprite[3];
	/// <summary>
	/// Taken from this object in Start; on unpaused frames its destination is chosen from the
	/// raycast at the end of Update.
	/// </summary>
	public NavMeshAgent Na;
	/// <summary>
	/// Target's agent; only its walkableMask is set in this class.
	/// </summary>
	public NavMeshAgent TankNa;
	/// <summary>
	/// Spawn point, taken from OPS[0] in Start: Reborn places the enemy here and Dead parks it 5000
	/// units off on x and z from it.
	/// </summary>
	public Transform OP;
	public Transform[] OPS;
	public RaycastHit hit;
	public Transform Player;
	public Transform Target;
	/// <summary>
	/// Distance from Player to Target, recomputed each Update and compared with Tdis.
	/// </summary>
	public float Dis;
	private Ray ray;
	public bool isDead;
	

	/// <summary>
	/// Set from EnemyCtrl by tag in HPStart, Reborn and Dead; fire damage lowers it and any value
	/// below 1 calls Dead.
	/// </summary>
	public double HP;
	public PackedSprite Exp;
	/// <summary>
	/// Hold-position range: 0.1 for tag "zhadan", 7 otherwise (set in Start).
	/// </summary>
	public float Tdis;
	public PlayerMove x;
	private GameObject myGameObject;
	private Transform myTransform;
	public bool isBurn;
	public bool isAttacked;
	public Transform jiguangdanzhuo;
	public PackedSprite jiguangsprite;
	public PackedSprite BurnSprite;
	public Transform Zuobiao;
	public Transform zhaohuo;
	public EnemyConLevel EnemyCtrl;
	public float Dama;
	/// <summary>
	/// Flame hit damage loaded from PlayerPrefs in Start; 195 when the stored value is 0 or
	/// missing.
	/// </summary>
	public float FlameDama;
	/// <summary>
	/// Multiplier from PlayerPrefs "Dama", 1 when 0 or missing; scales both the flame hit and every
	/// burn tick.
	/// </summary>
	public float DamaRate;
	public TankCollider TC;
	public GameObject soundExp;
	
	private int currentLevel;
	public PackedSprite MoveSprite;
	public Transform Move;
	public Transform Paota;
	/// <summary>
	/// Accumulates frame time in Update; each time it passes 0.5 it resets and sets isFind for one
	/// refresh of the facing animations.
	/// </summary>
	public double timer;
	/// <summary>
	/// Set by timer, cleared at the end of the facing block, so that block runs once per
	/// half-second tick.
	/// </summary>
	public bool isFind;
	public bool laterMove;
	/// <summary>
	/// Found in Start only on level 15 ("HuojianKillText") and level 8 ("ShengyuText"); Dead writes
	/// kill progress into it on those two levels.
	/// </summary>
	public SpriteText HuojianKillText;
	private int test;
	
	
	/// <summary>
	/// Runs after Awake, so myGameObject is already cached when the HPStart coroutine reads its
	/// tag.
	/// </summary>
	void Start () {
	
		SoundLose = GameObject.Find("Lose").gameObject;
		HuojianKill=0;
		// On levels 9, 16 and 21 all six weapon sprites start inactive; Update's facing refresh
		// activates the one matching this enemy's tag and level.
		if(PauseGameController.GetInstance().GetCurrentLevel()==9||PauseGameController.GetInstance().GetCurrentLevel()==16||PauseGameController.GetInstance().GetCurrentLevel()==21)
		{
			PaotaSprite.gameObject.SetActive(false);
			DapaoSprite.gameObject.SetActive(false);
			XiandanSprite.gameObject.SetActive(false);
			HuoyanSprite.gameObject.SetActive(false);
			LaserSprite.gameObject.SetActive(false);
			BounceSprite.gameObject.SetActive(false);
		}

		
		TankColCode=GameObject.Find("Tank").GetComponent<TankCollider>();


		isreborn=false;
		Na = gameObject.GetComponent<NavMeshAgent>();
		TankNa=Target.GetComponent<NavMeshAgent>();
		// Mask 1 allows only navmesh layer 0, for both this agent and Target's agent.
		Na.walkableMask=1;
		TankNa.walkableMask=1;
		
	
		// PlayerPrefs.GetFloat returns 0 for a missing key, so the two checks below substitute
		// defaults; a stored 0 is replaced as well.
		FlameDama=PlayerPrefs.GetFloat("Dama_flamethrower");		
		DamaRate=PlayerPrefs.GetFloat("Dama");
		if(PauseGameController.GetInstance().GetCurrentLevel()==15)
		{
			HuojianKillText=GameObject.Find("HuojianKillText").GetComponent<SpriteText>();
		}
		if(PauseGameController.GetInstance().GetCurrentLevel()==8)
		{
			HuojianKillText=GameObject.Find("ShengyuText").GetComponent<SpriteText>();
		}
		if(FlameDama==0)
		{
			FlameDama=195f;
		}
		if(DamaRate==0)
		{
			DamaRate=1f;
		}

		// OPS needs at least one element; only the first is used.
		OP=OPS[0];
		StartCoroutine(HPStart());
		BurnSprite.Hide(true);
		isAttacked=false;
		isBurn=false;
		// Example: a "zhadan" enemy gets Tdis 0.1, so the hold branch in Update needs Dis under
		// 0.1 and it nearly always heads for Target.
		if(Player.gameObject.tag=="zhadan")
		{Tdis=0.1f;}
		else
		{Tdis=7f;}
		isFind=false;
		isDead=false;
	}

	/// <summary>
	/// Fills HP from EnemyCtrl's per-tag data 0.2 s after Start; until then HP keeps its serialized
	/// value, and a tag other than the four listed leaves it unchanged.
	/// </summary>
	private IEnumerator HPStart()
	{
		yield return new WaitForSeconds(0.2f);
		if(myGameObject.tag=="1")
		{
			HP=EnemyCtrl.Emy1.HP;	
		}
		if(myGameObject.tag=="2")
		{
			HP=EnemyCtrl.Emy2.HP;	
		}
		if(myGameObject.tag=="3")
		{
			HP=EnemyCtrl.Emy3.HP;	
		}
		if(myGameObject.tag=="zhadan")
		{
			HP=EnemyCtrl.Emy4.HP;	
		}
		
	}
	

	/// <summary>
	/// myGameObject and myTransform are cached in Awake so they already exist when Start's coroutine
	/// and any early Dead or Reborn calls use them.
	/// </summary>
	void Awake()
	{
		myTransform=gameObject.transform;
		myGameObject=gameObject;
	}
	
	

	
	

	/// <summary>
	/// Order per frame: pause check, burn effect, sprite holders following Player, the half-second
	/// facing refresh, then the raycast that chooses the agent's destination.
	/// </summary>
	void Update () {




		
		currentLevel = PauseGameController.GetInstance().GetCurrentLevel();
		// While paused the agent's path is cleared and the agent stopped, and the rest of Update
		// is skipped, so sprites, timer and destination choice all freeze.
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			Na.ResetPath();
			Na.Stop();
	        Na.SetDestination(new Vector3(Player.position.x, Player.position.y, Player.position.z));
			return;
		}

		// While burning, zhaohuo is kept at height 4 over the enemy and DoAnim(0) is called every
		// frame.
		if(isBurn==true)
		{
			BurnSprite.Hide(false);
			zhaohuo.position=new Vector3(myTransform.position.x,4f,myTransform.position.z);
			BurnSprite.DoAnim(0);
		}
		if(isBurn==false)
		{
			BurnSprite.Hide(true);
		}
		
		// Move, and on turret levels Paota and Zuobiao, track Player each frame; Zuobiao keeps its
		// own height.
		Move.position=new Vector3(Player.position.x,Player.position.y,Player.position.z);
		if(currentLevel==9||currentLevel==16||currentLevel==21)
		{
		Paota.position=new Vector3(Player.position.x,Player.position.y,Player.position.z);
		Zuobiao.position=new Vector3(Player.position.x,Zuobiao.position.y,Player.position.z);
		}
		
		timer +=Time.deltaTime ;
		
		// Example: at 60 fps timer passes 0.5 after about 31 frames, so the facing block below
		// runs about twice a second rather than every frame.
		if(timer >0.5)
		{
			timer=0;
			isFind=true;
		}
		if(isFind==true)
		{
			// At exactly 180 both branches run and the second wins. That branch gives Move and
			// Paota the other fixed rotation and moves PaotaSprite's local y from 0.5 to
			// -0.1616383.
			if(Player.eulerAngles.y<=180)
			{
				Move.rotation = new Quaternion (0, 0, 0, 0);
				if(currentLevel==9||currentLevel==16||currentLevel==21)
				{
				Paota.rotation = new Quaternion (0, 0, 0, 0);
				PaotaSprite.transform.localPosition=new Vector3(PaotaSprite.transform.localPosition.x,0.5f,PaotaSprite.transform.localPosition.z);
				}
			}
			if(Player.eulerAngles.y>=180)
			{
				Move.rotation = new Quaternion (0, 0, 180, 0);
				if(currentLevel==9||currentLevel==16||currentLevel==21)
				{
					Paota.rotation = new Quaternion (0, 0, 180, 0);
					PaotaSprite.transform.localPosition=new Vector3(PaotaSprite.transform.localPosition.x,-0.1616383f,PaotaSprite.transform.localPosition.z);
				}
			}
			
			
			
			// The nine bands split Player.rotation.y at 0.995, 0.957, 0.882, 0.773, 0.634, 0.471,
			// 0.29 and 0.098; they don't overlap, so exactly one runs per refresh. Band k (0 above
			// 0.995, 8 at or below 0.098) plays weapon animation k and sets the matching
			// EnemyBulletClone BP to allBP[k], so those arrays need at least nine entries. Turret
			// enemies play MoveSprite animation 2k (18 in the last band), others play k.
			if(Player.rotation.y>0.995)
			{
				// Within a band the level and tag pick one weapon: level 9 tag "1" Paota; levels 9
				// or 16 tag "2" Dapao and tag "3" Xiandan; levels 16 or 21 tag "1" Huoyan, which
				// sets no BP; level 21 tag "2" Bounce, also re-enabling its MeshRenderer, and tag
				// "3" Laser. Any other pairing, "zhadan" included, only plays MoveSprite.
				if(currentLevel==9&&myGameObject.tag=="1")
				{MoveSprite.DoAnim(0);	PaotaSprite.DoAnim(0);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[0];}
				else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(0);	DapaoSprite.DoAnim(0);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[0];}
				else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(0);	XiandanSprite.DoAnim(0);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[0];}
				else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(0);HuoyanSprite.DoAnim(0);	HuoyanSprite.gameObject.SetActive(true);}
				else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(0);	BounceSprite.DoAnim(0);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[0];}
				else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(0);	LaserSprite.DoAnim(0);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[0];}else{MoveSprite.DoAnim(0);}
			}
			
			
			
			
			if(Player.rotation.y>0.957)
			{
				if(Player.rotation.y<=0.995)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(2);PaotaSprite.DoAnim(1);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[1];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(2);DapaoSprite.DoAnim(1);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[1];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(2);XiandanSprite.DoAnim(1);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[1];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(2);HuoyanSprite.DoAnim(1);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(2);BounceSprite.DoAnim(1);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[1];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(2);LaserSprite.DoAnim(1);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[1];}else{MoveSprite.DoAnim(1);}
				}
			}
		
			// Example: rotation.y 0.9 fails the two bands above and lands here in (0.882, 0.957]:
			// a level 21 tag "3" enemy plays MoveSprite 4 and LaserSprite 2 and gets allBP[2] of
			// EnemyBulletClone5.
			if(Player.rotation.y>0.882)
			{
				if(Player.rotation.y<=0.957)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(4);PaotaSprite.DoAnim(2);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[2];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(4);DapaoSprite.DoAnim(2);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[2];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(4);XiandanSprite.DoAnim(2);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[2];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(4);HuoyanSprite.DoAnim(2);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(4);BounceSprite.DoAnim(2);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[2];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(4);LaserSprite.DoAnim(2);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[2];}else{MoveSprite.DoAnim(2);}
				}
			}
		
			if(Player.rotation.y>0.773)
			{
				if(Player.rotation.y<=0.882)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(6);PaotaSprite.DoAnim(3);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[3];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(6);DapaoSprite.DoAnim(3);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[3];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(6);XiandanSprite.DoAnim(3);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[3];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(6);HuoyanSprite.DoAnim(3);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(6);BounceSprite.DoAnim(3);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[3];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(6);LaserSprite.DoAnim(3);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[3];}else{MoveSprite.DoAnim(3);}
				}
			}
		
			if(Player.rotation.y>0.634)
			{
				if(Player.rotation.y<=0.773)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(8);PaotaSprite.DoAnim(4);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[4];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(8);DapaoSprite.DoAnim(4);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[4];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(8);XiandanSprite.DoAnim(4);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[4];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(8);HuoyanSprite.DoAnim(4);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(8);BounceSprite.DoAnim(4);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[4];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(8);LaserSprite.DoAnim(4);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[4];}else{MoveSprite.DoAnim(4);}
				}
			}
		
			if(Player.rotation.y>0.471)
			{
				if(Player.rotation.y<=0.634)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(10);PaotaSprite.DoAnim(5);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[5];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(10);DapaoSprite.DoAnim(5);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[5];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(10);XiandanSprite.DoAnim(5);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[5];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(10);HuoyanSprite.DoAnim(5);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(10);BounceSprite.DoAnim(5);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[5];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(10);LaserSprite.DoAnim(5);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[5];}else{MoveSprite.DoAnim(5);}
				}
			}
		
			if(Player.rotation.y>0.29)
			{
				if(Player.rotation.y<=0.471)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(12);PaotaSprite.DoAnim(6);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[6];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(12);DapaoSprite.DoAnim(6);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[6];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(12);XiandanSprite.DoAnim(6);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[6];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(12);HuoyanSprite.DoAnim(6);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(12);BounceSprite.DoAnim(6);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[6];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(12);LaserSprite.DoAnim(6);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[6];}else{MoveSprite.DoAnim(6);}
				}
			}
		
			if(Player.rotation.y>0.098)
			{
				if(Player.rotation.y<=0.29)
				{
					if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(14);PaotaSprite.DoAnim(7);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[7];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(14);DapaoSprite.DoAnim(7);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[7];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(14);XiandanSprite.DoAnim(7);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[7];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(14);HuoyanSprite.DoAnim(7);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(14);BounceSprite.DoAnim(7);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[7];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(14);LaserSprite.DoAnim(7);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[7];}else{MoveSprite.DoAnim(7);}
				}
			}
		
			// Everything at or below 0.098, negative values included, falls into this last band.
			if(Player.rotation.y<=0.098)
			{				
				if(currentLevel==9&&myGameObject.tag=="1"){MoveSprite.DoAnim(18);PaotaSprite.DoAnim(8);	PaotaSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone>().BP=GetComponent<EnemyBulletClone>().allBP[8];}
					else if((currentLevel==9&&myGameObject.tag=="2")||(currentLevel==16&&myGameObject.tag=="2")){MoveSprite.DoAnim(18);DapaoSprite.DoAnim(8);	DapaoSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone2>().BP=GetComponent<EnemyBulletClone2>().allBP[8];}
					else if((currentLevel==9&&myGameObject.tag=="3")||(currentLevel==16&&myGameObject.tag=="3")){MoveSprite.DoAnim(18);XiandanSprite.DoAnim(8);	XiandanSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone3>().BP=GetComponent<EnemyBulletClone3>().allBP[8];}
					else if((currentLevel==16&&myGameObject.tag=="1")||(currentLevel==21&&myGameObject.tag=="1")){MoveSprite.DoAnim(18);HuoyanSprite.DoAnim(8);	HuoyanSprite.gameObject.SetActive(true);}
					else if(currentLevel==21&&myGameObject.tag=="2"){MoveSprite.DoAnim(18);BounceSprite.DoAnim(8);	BounceSprite.gameObject.SetActive(true);BounceSprite.gameObject.GetComponent<MeshRenderer>().enabled=true;GetComponent<EnemyBulletClone4>().BP=GetComponent<EnemyBulletClone4>().allBP[8];}
					else if(currentLevel==21&&myGameObject.tag=="3"){MoveSprite.DoAnim(18);LaserSprite.DoAnim(8);	LaserSprite.gameObject.SetActive(true);GetComponent<EnemyBulletClone5>().BP=GetComponent<EnemyBulletClone5>().allBP[8];}else{MoveSprite.DoAnim(8);}
			}
		
		
			// Cleared so the block waits for the next half-second tick of timer.
			isFind=false;
		}
		


		
		
			
	
		// The ray starts at Player along its forward axis and reaches 1024 units; Player was
		// turned toward Target by LookAt at the end of the previous Update.
		ray=new Ray(Player.position,Player.forward);
		Dis=Vector3.Distance(Player.position,Target.position);		
		if(Physics.Raycast(ray, out hit, 1024)&&!PauseGameController.GetInstance().GetIsPaused())  
		{

			// A hit on a collider named "Tank" closer than Tdis makes the destination Player's own
			// position; any other hit, or a farther Tank, sends the agent to Target. With the Tank
			// hit at Dis exactly equal to Tdis neither branch runs and the old destination stays,
			// as it does when the ray hits nothing.
			if(hit.collider.name=="Tank"&&Dis<Tdis)
			{

				Na.SetDestination(new Vector3(Player.position.x, Player.position.y, Player.position.z));
			}
			if(hit.collider.name!="Tank"||Dis>Tdis)
			{
				Na.SetDestination(new Vector3(Target.position.x, Target.position.y, Target.position.z));}
		}	
		
		if(Physics.Raycast(ray, out hit, 1024)&&PauseGameController.GetInstance().GetIsPaused())  
		{
            Na.SetDestination(new Vector3(Player.position.x, Player.position.y, Player.position.z));
		}	
		


		
	
		
		
		// Done last so the next frame's ray and rotation bands use Player's direction toward
		// Target.
		Player.LookAt(Target);

	}

	
	public GameObject SoundLose;
	/// <summary>
	/// Brings a parked enemy back: clears the status flags, moves it and Move to OP, reactivates
	/// it, then refills HP and Dama by tag and reveals the weapon sprite and Zuobiao on turret
	/// levels. isDead is cleared only at the end, so the next Dead counts a kill again.
	/// </summary>
	public void Reborn() {
			
		laterMove=false;	
		isZibao=false;
		isreborn=true;
		isAttacked=false;
		isBurn=false;
		myTransform.position = new Vector3 (OP.position.x, OP.position.y, OP.position.z);
		Move.position=new Vector3(OP.position.x, OP.position.y, OP.position.z);
		myGameObject.SetActive (true);


		int level = PauseGameController.GetInstance().GetCurrentLevel();
		// Levels 16 and 21 hide four weapon sprites first; the tag branches below reveal the
		// single one this enemy uses.
		if (level==16||level==21) 
		{		
			DapaoSprite.Hide(true);
			LaserSprite.Hide(true);
			XiandanSprite.Hide(true);
			BounceSprite.Hide(true);

		}
		// Each tag reads its own EnemyCtrl entry: "1" Emy1, "2" Emy2, "3" Emy3, "zhadan" Emy4; an
		// object with any other tag keeps its previous HP and Dama.
		if (myGameObject.tag == "1") {
			HP = EnemyCtrl.Emy1.HP;	
			Dama=EnemyCtrl.Emy1.Dama;
			if(level==9)
			{PaotaSprite.Hide(false);

					Zuobiao.gameObject.SetActive(true);
					Zuobiao.GetComponent<PackedSprite>().DoAnim(0);

			}
			if(level==16||level==21)
			{
				HuoyanSprite.Hide(false);

					Zuobiao.gameObject.SetActive(true);
					Zuobiao.GetComponent<PackedSprite>().DoAnim(0);	
						HuoyanBullet.SetActive(true);
			}
			
		}
		if (myGameObject.tag=="2") {
			
			HP = EnemyCtrl.Emy2.HP;	
			Dama=EnemyCtrl.Emy2.Dama;
			if(level==9||level==16)
			{DapaoSprite.Hide(false);

					Zuobiao.gameObject.SetActive(true);
					Zuobiao.GetComponent<PackedSprite>().DoAnim(0);	
			}
			if(level==21)
			{BounceSprite.Hide(false);
				
					Zuobiao.gameObject.SetActive(true);
					Zuobiao.GetComponent<PackedSprite>().DoAnim(0);	
			}
			
		}
		if (myGameObject.tag=="3") {
			
			HP = EnemyCtrl.Emy3.HP;	
			Dama=EnemyCtrl.Emy3.Dama;
			if(level==9||level==16)
			{XiandanSprite.Hide(false);

					Zuobiao.gameObject.SetActive(true);
					Zuobiao.GetComponent<PackedSprite>().DoAnim(0);		
			}
			if(level==21)
			{LaserSprite.Hide(false);

					Zuobiao.gameObject.SetActive(true);
					Zuobiao.GetComponent<PackedSprite>().DoAnim(0);	
			}
			
		}
		if (myGameObject.tag=="zhadan") {
			
			HP = EnemyCtrl.Emy4.HP;	
			Dama=EnemyCtrl.Emy4.Dama;
			
		}
		isDead = false;
		MoveSprite.Hide(false);

	}




	
	
	
	/// <summary>
	/// Handles a kill: hides turret sprites, plays the explosion, resets weapon timers and HP, adds
	/// score and kill counts, may drop a crystal, then parks and deactivates the object. StartBurn
	/// and Burnduration call it when HP falls below 1.
	/// </summary>
	public void Dead()
	{

		int level = PauseGameController.GetInstance().GetCurrentLevel();

		if (level == 9||level==16||level==21) {

			HuoyanSprite.Hide(true);
			DapaoSprite.Hide(true);
			LaserSprite.Hide(true);
			BounceSprite.Hide(true);
			XiandanSprite.Hide(true);
			HuoyanSprite.Hide(true);
			


			// Zuobiao is deactivated here; Reborn reactivates it and restarts its animation.
			Zuobiao.GetComponent<PackedSprite>().gameObject.SetActive(false);
		}





		
		// The explosion sound plays only when PlayerMove.SoundIndex is 0.
		if(PlayerMove.SoundIndex==0){soundExp.audio.Play();}
		
		x.PauseBtn.collider.enabled=false;
		isAttacked=false;
		isBurn=false;
		BurnSprite.Hide(true);
		// Before the first kill counts, what was scored earlier is wiped; this kill's own score
		// is added below.
		if(x.KillEnemy==0){x.Score=0;}
		// Per-tag bonus: "1" adds 10, "2" 15, "3" 20, on top of the shared 20 added further down
		// when isDead was false, so a fresh tag "2" kill scores 35. These per-tag amounts are not
		// behind the isDead check.
		if(myGameObject.tag=="1")
		{if (level != 9&&level!=16&&level!=21) {
				
			// Outside levels 9, 16 and 21 the Enemy_Putong reload flag and timer are cleared; on
			// level 9 the EnemyBulletClone timer is cleared and its zuobiao hidden instead.
			myGameObject.GetComponent<Enemy_Putong>().isReload = false;
			myGameObject.GetComponent<Enemy_Putong>().Timer = 0;
		}
			if(level==9)
			{
				myGameObject.GetComponent<EnemyBulletClone>().Timer=0;
				myGameObject.GetComponent<EnemyBulletClone>().zuobiao.gameObject.SetActive(false);
			}	
			// On levels 16 and 21 the HuoyanBullet object is switched off and its first child's
			// particle system stopped.
			if(level==16||level==21)
			{
				test++;
				HuoyanBullet.SetActive(false);
				HuoyanBullet.transform.GetChild(0).particleSystem.Stop();
			}
		
					// HP is refilled to the tag's value at death; Reborn sets it again.
					HP=EnemyCtrl.Emy1.HP;
		x.Score+=10;}
		if(myGameObject.tag=="2")
		{			if(level==15&&(!EnemyCtrl.firstDie))
			{
				// Level 15 counts tag "2" kills only while EnemyCtrl.firstDie is false, shows them
				// out of 50 and stores the count in PlayerPrefs "HuojianKill".
				HuojianKill++;
				HuojianKillText.Text=HuojianKill.ToString()+" / 50";
				PlayerPrefs.SetInt("HuojianKill",HuojianKill);
			}
		if (level != 9&&level!=16&&level!=21) {
			
			myGameObject.GetComponent<Enemy_Huojian>().Timer = 0;
		}
			if(level==9||level==16)
			{
				DapaoSprite.Hide(true);
				myGameObject.GetComponent<EnemyBulletClone2>().Timer=0;
				myGameObject.GetComponent<EnemyBulletClone2>().zuobiao.gameObject.SetActive(false);
			}	
			if(level==21)
			{
				myGameObject.GetComponent<EnemyBulletClone4>().Timer=0;
				myGameObject.GetComponent<EnemyBulletClone4>().zuobiao.gameObject.SetActive(false);
			}
		
					HP=EnemyCtrl.Emy2.HP;
		x.Score+=15;}
		
		if(myGameObject.tag=="3")
		{if (level != 9&&level!=16&&level!=21) {
				
			myGameObject.GetComponent<Enemy_Dazui>().Timer = 0;
		}
			if(level==9||level==16)
			{
				myGameObject.GetComponent<EnemyBulletClone3>().Timer=0;
				myGameObject.GetComponent<EnemyBulletClone3>().zuobiao.gameObject.SetActive(false);
			}		
			if(level==21)
			{
				myGameObject.GetComponent<EnemyBulletClone5>().Timer=0;
				myGameObject.GetComponent<EnemyBulletClone5>().zuobiao.gameObject.SetActive(false);
			}
		
			HP=EnemyCtrl.Emy3.HP;
		x.Score+=20;
		
		
	}
		if(myGameObject.tag=="zhadan")
		{
					HP=EnemyCtrl.Emy4.HP;
			// On level 8 a "zhadan" kill is counted here and isDead set first, so the shared block
			// below does not count it again and the kill is worth 20 in total. ZhadanKill lives in
			// PlayerPrefs and is not reset in this class; reaching 40 calls x.Win once, with
			// EnemyCtrl.win blocking repeats.
			if(level==8&&!this.isDead)
			{	
				this.isDead = true;
					x.KillEnemy++;
			x.Score+=20;
				PlayerPrefs.SetInt("ZhadanKill",PlayerPrefs.GetInt("ZhadanKill")+1);
				HuojianKillText.Text=PlayerPrefs.GetInt("ZhadanKill").ToString()+" / 40";
				if(level==8&&PlayerPrefs.GetInt("ZhadanKill")>=40&&!EnemyCtrl.win)
				{
					x.Win();
					EnemyCtrl.win=true;
				}
			}
	


		}


		// The explosion sprite goes to height 4 over the death spot, or to 0 on level 16.
		if(level!=16)
		{Exp.gameObject.transform.position=new Vector3(myTransform.position.x,4f,myTransform.position.z);}
		else
		{Exp.gameObject.transform.position=new Vector3(myTransform.position.x,0f,myTransform.position.z);}
		Exp.DoAnim(0);
		// isDead limits this kill count and the +20 to once per life; Reborn clears it.
		if(!isDead)
		{x.KillEnemy++;
		x.Score+=20;
		isDead = true;}
						MoveSprite.Hide(true);
		if (level == 9||level==16||level==21) {
			
			PaotaSprite.Hide(true);
			DapaoSprite.Hide(true);
			XiandanSprite.Hide(true);
			LaserSprite.Hide(true);
			HuoyanSprite.Hide(true);
			BounceSprite.Hide(true);
						


						
						
						
		}
		// Crystal drop: kaiguan is 0 to 499 because Random.Range's int form excludes its upper
		// bound.
		CrsBornPos=myTransform.position;
		int kaiguan = Random.Range (0, 500);
						// Slot 0 is claimed whenever it is free: its timer resets and its parent
						// moves to the death spot. Example off level 4: kaiguan 250 falls in
						// 200–299 and plays animation 0, kaiguan 3 plays 1, and kaiguan 5 matches
						// no test, so no DoAnim call is made and the crystal shows with its
						// previous animation.
						if(!CrystalPos[0].GetComponent<CrystalControllerNew>().isUsed)
						{CrystalPos[0].GetComponent<CrystalControllerNew>().isUsed=true;
							CrystalPos[0].GetComponent<CrystalControllerNew>().timer=0;						CrystalPos[0].transform.parent.position=CrsBornPos;
						if(level!=4)
						{			if (kaiguan>20&&kaiguan<50||kaiguan>=75&&kaiguan<=105||kaiguan>=200&&kaiguan<300||kaiguan>=120&&kaiguan<150||kaiguan>=400&&kaiguan<=500) {
				
								CrystalPos[0].GetComponent<PackedSprite>().DoAnim(0);
					}
							else if (kaiguan==50||kaiguan==3) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(1);}
							else if (kaiguan==20||kaiguan==70||kaiguan==110) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(2);}
							else if (kaiguan==100||kaiguan==40) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(3);}
							else if (kaiguan==10||kaiguan==30) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(4);}}
						// Level 4 uses its own table: kaiguan 30 falls in 21–39 and plays
						// animation 2, kaiguan 50 plays 1.
						if(level==4) 
						{
							if(kaiguan>20&&kaiguan<40||kaiguan>=75&&kaiguan<=95||kaiguan>=80&&kaiguan<100)
							{
								CrystalPos[0].GetComponent<PackedSprite>().DoAnim(2);
							}
							else if (kaiguan==50||kaiguan==3) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(1);}
							else if (kaiguan==20||kaiguan==70||kaiguan==110) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(0);}
							else if (kaiguan==100||kaiguan==40) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(3);}
							else if (kaiguan==10||kaiguan==30) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(4);}
						}
							// Whatever animation was chosen, the crystal is unhidden, its UIPanel
							// brought in and both child CrystalShine components set to shine.
							CrystalPos[0].GetComponent<PackedSprite>().Hide(false);
							CrystalPos[0].GetComponent<UIPanel>().BringIn();
						CrystalPos[0].transform.GetChild(0).GetComponent<CrystalShine>().isShine=true;
						CrystalPos[0].transform.GetChild(1).GetComponent<CrystalShine>().isShine=true;
					}
						// Slot 1 needs kaiguan 0, about one death in 500, and a free slot 1; slot
						// 0 is always marked used by this point. With kaiguan 0 none of the range
						// tests inside match, so no DoAnim call is made on this path.
						if(CrystalPos[0].GetComponent<CrystalControllerNew>().isUsed&&(CrystalPos[1].GetComponent<CrystalControllerNew>().isUsed==false)&&kaiguan<1)
						{CrystalPos[1].GetComponent<CrystalControllerNew>().isUsed=true;
							CrystalPos[1].GetComponent<CrystalControllerNew>().timer=0;CrystalPos[1].transform.parent.position=CrsBornPos;
						if(level!=4)
						{			if (kaiguan>20&&kaiguan<40||kaiguan>=75&&kaiguan<=95||kaiguan>=80&&kaiguan<100||kaiguan>=120&&kaiguan<150||kaiguan>=180&&kaiguan<=200) {
				
								CrystalPos[0].GetComponent<PackedSprite>().DoAnim(0);
					}
							else if (kaiguan>=50&&kaiguan<52) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(1);}
							else if (kaiguan==20||kaiguan==70||kaiguan==110) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(2);}
							else if (kaiguan==100||kaiguan==40) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(3);}
							else if (kaiguan==10||kaiguan==30) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(4);}}
						if(level==4) 
						{
							if(kaiguan>20&&kaiguan<40)
							{
								CrystalPos[0].GetComponent<PackedSprite>().DoAnim(2);
							}
							else if (kaiguan==50||kaiguan==3) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(1);}
							else if (kaiguan==20||kaiguan==70||kaiguan==110) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(0);}
							else if (kaiguan==100||kaiguan==40) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(3);}
							else if (kaiguan==10||kaiguan==30) 
							{CrystalPos[0].GetComponent<PackedSprite>().DoAnim(4);}
						}
							CrystalPos[1].GetComponent<PackedSprite>().Hide(false);
							CrystalPos[1].GetComponent<UIPanel>().BringIn();
						CrystalPos[1].transform.GetChild(0).GetComponent<CrystalShine>().isShine=true;
						CrystalPos[1].transform.GetChild(1).GetComponent<CrystalShine>().isShine=true;
					}
						
						if(CrystalPos[0].GetComponent<CrystalControllerNew>().isUsed&&(CrystalPos[1].GetComponent<CrystalControllerNew>().isUsed==false)&&kaiguan<1)
						{
							CrystalPos[0].GetComponent<CrystalControllerNew>().timer=0;CrystalPos[0].transform.parent.position=CrsBornPos;
							CrystalPos[0].GetComponent<UIPanel>().BringIn();
							CrystalPos[0].transform.GetChild(0).GetComponent<CrystalShine>().isShine=true;
							CrystalPos[0].transform.GetChild(1).GetComponent<CrystalShine>().isShine=true;
					}
		
				
		


		// The object is parked 5000 units off OP on x and z rather than destroyed, then
		// deactivated; deactivating also stops this object's coroutines, including any running
		// Burnduration.
		myTransform.position = new Vector3 (OP.position.x+5000f, OP.position.y, OP.position.z+5000f);
		Move.position = new Vector3 (OP.position.x+5000f, OP.position.y, OP.position.z+5000f);
		if(level==9||level==16||level==21)
		{Paota.position = new Vector3 (OP.position.x+5000f, OP.position.y, OP.position.z+5000f);}
		myGameObject.SetActive (false);
		// Re-enabled as the last step, pairing with the disable near the top of Dead.
		x.PauseBtn.collider.enabled=true;
	
	}
	
	/// <summary>
	/// Applies the flame hit at once: HP drops by FlameDama × DamaRate × TC.MultiDama, e.g. 195 × 1
	/// × 1 = 195 with the defaults and a multiplier of 1, and Dead runs if HP falls below 1.
	/// Burnduration is started first and supplies the later ticks.
	/// </summary>
	public void StartBurn()
	{
		StartCoroutine (Burnduration ());
		isAttacked=true;
		isBurn=true;	
		HP-=FlameDama*DamaRate*TC.MultiDama;
		if(HP<1)
		{
			Dead();
		}
		
		
	}
	/// <summary>
	/// Timeline after StartBurn: isAttacked clears at 0.5 s, five ticks of 4 × DamaRate ×
	/// TC.MultiDama land at 1, 2, 3, 4 and 5 s (20 in total with both factors at 1), and isBurn
	/// clears after the last. Each call runs its own copy, so overlapping burns tick in parallel
	/// and the first to finish clears isBurn.
	/// </summary>
	private IEnumerator Burnduration()
	{
		yield return new WaitForSeconds(0.5f);
		isAttacked=false;
		yield return new WaitForSeconds(0.5f);
		HP-=4f*DamaRate*TC.MultiDama;
		if(HP<1)
		{
			Dead();
		}
		yield return new WaitForSeconds(1f);
		HP-=4f*DamaRate*TC.MultiDama;
		if(HP<1)
		{
			Dead();
		}
		yield return new WaitForSeconds(1f);
		HP-=4f*DamaRate*TC.MultiDama;
		if(HP<1)
		{
			Dead();
		}
		yield return new WaitForSeconds(1f);
		HP-=4f*DamaRate*TC.MultiDama;
		if(HP<1)
		{
			Dead();
		}
		yield return new WaitForSeconds(1f);
		HP-=4f*DamaRate*TC.MultiDama;
		if(HP<1)
		{
			Dead();
		}
		
		isBurn=false;
	}
	/// <summary>
	/// Reactivates the object after one second and, on level 9, its Zuobiao; unlike Reborn it
	/// neither moves the object nor refills HP.
	/// </summary>
	private IEnumerator EnmReborn()
	{
		yield return new WaitForSeconds (1f);

		myGameObject.SetActive (true);
		if (PauseGameController.GetInstance ().GetCurrentLevel () == 9) {
						Zuobiao.gameObject.SetActive (true);
				}
	}
	/// <summary>
	/// Places jiguangdanzhuo at height 5 over the enemy and plays animation 0 on jiguangsprite.
	/// </summary>
	public void jiguang()
	{
		jiguangdanzhuo.position=new Vector3(myTransform.position.x,5f,myTransform.position.z);
			jiguangsprite.DoAnim(0);
	}
	/// <summary>
	/// Deactivates all six weapon sprites, then maps x.myc.WeaponIndex 1 to 6 onto Paota, Dapao,
	/// Xiandan, Huoyan, Laser and Bounce, each re-enabled only when turretActive is true.
	/// </summary>
	private void ChangeWeapon()
	{
		PaotaSprite.gameObject.SetActive(false);
		DapaoSprite.gameObject.SetActive(false);
		XiandanSprite.gameObject.SetActive(false);
		HuoyanSprite.gameObject.SetActive(false);
		LaserSprite.gameObject.SetActive(false);
		BounceSprite.gameObject.SetActive(false);
		
		int weaponIndex=x.myc.WeaponIndex;
		bool turretActive=PaotaSprite.gameObject.activeSelf;
		if (weaponIndex==1&&turretActive)
		{PaotaSprite.gameObject.SetActive(true);}
		if (weaponIndex==2&&turretActive)
		{DapaoSprite.gameObject.SetActive(true);}
		if (weaponIndex==3&&turretActive)
		{XiandanSprite.gameObject.SetActive(true);}
		if (weaponIndex==4&&turretActive)
		{HuoyanSprite.gameObject.SetActive(true);}
		if (weaponIndex==5&&turretActive)
		{LaserSprite.gameObject.SetActive(true);}
		if (weaponIndex==6&&turretActive)
		{BounceSprite.gameObject.SetActive(true);}
	}
	/// <summary>
	/// After one second, plays animation 0 on both child sprites of crystal slot 0; Shine2 does the
	/// same for slot 1.
	/// </summary>
	private IEnumerator Shine1()
	{
		yield return new WaitForSeconds(1f);
		CrystalPos[0].transform.GetChild(0).GetComponent<PackedSprite>().PlayAnim(0);
		CrystalPos[0].transform.GetChild(1).GetComponent<PackedSprite>().PlayAnim(0);
	}
	private IEnumerator Shine2()
	{
		yield return new WaitForSeconds(1f);
		CrystalPos[1].transform.GetChild(0).GetComponent<PackedSprite>().PlayAnim(0);
		CrystalPos[1].transform.GetChild(1).GetComponent<PackedSprite>().PlayAnim(0);
	}
}
