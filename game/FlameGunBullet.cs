/*
 * The player's flame blast: FlameRangeMove shows it at the gun for 0.4 seconds, and while it
 * overlaps targets OnTriggerStay damages or ignites them each physics step. Which rules apply
 * depends on the level index read from PlayerPrefs in Start, so planes are hit only on level 22
 * and the boss's burn flag is reset only on level 11.
 */
using UnityEngine;
using System.Collections;

public class FlameGunBullet : MonoBehaviour {
	public PlayerMove x;
	
	public Transform FlameStartPos;
	private Transform FlameRange;
	private GameObject myGameObject;
	public bool isBurn;
	private int LevelIndex;
	public Transform Danzhuofeiji;
	public PackedSprite DanzhuofeijiSprite;
	// Use this for initialization
	void Start () {
		isBurn=false;
		LevelIndex=PlayerPrefs.GetInt("LI");
	}
	
	void Awake () {
		myGameObject=this.gameObject;
		FlameRange=this.gameObject.transform;
	}
	void OnTriggerEnter(Collider X){
		// On level 11, entering or leaving clears the boss's burn flag, so the next stay sets it
		// on fire again.
		if(LevelIndex==11 && X.gameObject.tag=="boss"){
			X.gameObject.GetComponent<Boss1Controller>().isBurn=false;					
		}
	}
	void OnTriggerExit(Collider X){
		if(LevelIndex==11 && X.gameObject.tag=="boss"){
			X.gameObject.GetComponent<Boss1Controller>().isBurn=false;					
		}
	}
	void OnTriggerStay(Collider X){
		// Each stay step takes 30 HP; a fresh plane at 500 dies on the 17th step, when HP reaches
		// -10.
		if(X.gameObject.tag=="feiji" && LevelIndex==22 && !X.gameObject.GetComponent<FeijiController1>().isDead){
			Danzhuofeiji.position=new Vector3(X.transform.position.x,X.transform.position.y,X.transform.position.z);
			DanzhuofeijiSprite.DoAnim(0);
			X.gameObject.GetComponent<FeijiController1>().HP-=30;
			if(X.gameObject.GetComponent<FeijiController1>().HP<1 && !X.gameObject.GetComponent<FeijiController1>().isDead){
				X.gameObject.GetComponent<FeijiController1>().Dead();
			}
		}
		if(X.gameObject.name=="Enemy"){
			// A boss ignites once until isBurn is cleared; on level 5 a boss matches neither
			// branch and is not affected.
			if(X.gameObject.tag=="boss" && LevelIndex!=5){
				if(!X.gameObject.GetComponent<Boss1Controller>().isBurn){
					X.gameObject.GetComponent<Boss1Controller>().isBurn=true;
					X.gameObject.GetComponent<Boss1Controller>().BossOnFire();
				}
			}else if(X.gameObject.tag!="boss" && !X.gameObject.GetComponent<NavMesh>().isAttacked){
				// Other enemies start burning only if they are not already marked as attacked.
				X.gameObject.GetComponent<NavMesh>().StartBurn();
			}
		}
		if(X.gameObject.tag=="box" &&!X.gameObject.GetComponent<BoxController>().isDead){
			X.gameObject.GetComponent<BoxController>().HP-=100;
			if(X.gameObject.GetComponent<BoxController>().HP<1 && !X.gameObject.GetComponent<BoxController>().isDead){
				X.gameObject.GetComponent<BoxController>().Dead();
			}
		}
		if(X.gameObject.name=="Collider" &&!X.gameObject.GetComponent<OilController>().isDead){
			X.gameObject.GetComponent<OilController>().Dead();
		}
		// Unlike the enemy flame, this destroys poor buildings on first contact instead of wearing
		// them down.
		if(X.gameObject.tag=="poor"&& !X.gameObject.GetComponent<poorBuilding>().isDead){
			X.gameObject.GetComponent<poorBuilding>().Dead();
		}
		if(X.gameObject.tag=="jidiPoor"){
			X.gameObject.GetComponent<BinggongchangDead>().HP-=50;
			if(X.gameObject.GetComponent<BinggongchangDead>().HP<1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead){
				X.gameObject.GetComponent<BinggongchangDead>().Dead();
			}
		}
		if(X.gameObject.tag=="ranliao"){
			X.gameObject.GetComponent<RanliaoController>().HP-=30;
			if(X.gameObject.GetComponent<RanliaoController>().HP<1 && !X.gameObject.GetComponent<RanliaoController>().isDead){
				X.gameObject.GetComponent<RanliaoController>().Dead();
			}
		}
		if(X.gameObject.tag=="duqi"){
			X.gameObject.GetComponent<DuqiController>().HP-=30;
			if(X.gameObject.GetComponent<DuqiController>().HP<1 && !X.gameObject.GetComponent<DuqiController>().isDead){
				X.gameObject.GetComponent<DuqiController>().Dead();
			}
		}

	
	}
	public IEnumerator FlameRangeMove () {
		myGameObject.SetActive(true);
		// The offset is added to world z, not along the gun's facing.
		this.transform.position=new Vector3(x.BP.position.x,x.BP.position.y,x.BP.position.z+1.5f);
		FlameRange.rotation=new Quaternion(x.BP.rotation.x,x.BP.rotation.y,x.BP.rotation.z,x.BP.rotation.w);
		FlameRange.GetChild(0).localRotation= new Quaternion(0,0,0,0);
		FlameRange.GetChild(0).transform.localPosition=new Vector3(0,-3.8f,-1f);
		// After 0.4 seconds the blast hides and parks at FlameStartPos, so it overlaps nothing
		// until the next shot.
		yield return new WaitForSeconds(0.4f);
		isBurn=false;
		myGameObject.SetActive(false);
		FlameRange.position=new Vector3(FlameStartPos.position.x,FlameStartPos.position.y,FlameStartPos.position.z);
	}
}
