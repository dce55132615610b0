/*
 * A reusable shell that waits inactive until CanisterFire places it at BP, then flies forward at
 * 15 units per second while the game is unpaused. On trigger contact it damages what it hits based
 * on tag and name. Wall and Enemy hits play the Danzhuo sprite at the shell's x and z, park the
 * shell at OP and deactivate it, so the same object serves every shot. Enemy damage is
 * Dama*DamaRate*TC.MultiDama. Dama and DamaRate are read from PlayerPrefs in Start.
 */
using UnityEngine;

public class CanisterGunBullet : MonoBehaviour {
	GameObject myGameObject;
	Transform myTransform;
	public Transform OP;
	public Transform BP;
	public Transform Danzhuo;
	public PackedSprite DanzhuoSprite;
	/// <summary>
	/// The 0 here is replaced in Start by the saved value or by the 74 fallback.
	/// </summary>
	public float Dama=0;
	public float DamaRate;
	public TankCollider TC;
	/// <summary>
	/// Read from "LI". 22 enables feiji hits, 5 leaves bosses unharmed, and 18 lets a boss's HP
	/// fall without calling Dead.
	/// </summary>
	private int LevelIndex;
	public Transform Danzhuofeiji;
	public PackedSprite DanzhuofeijiSprite;
	// Use this for initialization
	void Start () {
		// Awake deactivates the object, so Start runs on its first activation, which happens in
		// CanisterFire.
		LevelIndex=PlayerPrefs.GetInt("LI");
		Dama=PlayerPrefs.GetFloat("Dama_canister");
		DamaRate=PlayerPrefs.GetFloat("Dama");
		// A missing or zero save gives 74 and 1. With TC.MultiDama 2, an enemy then loses 74*1*2 =
		// 148 HP per hit.
		if(Dama==0)
			Dama=74;
		if(DamaRate==0)
			DamaRate=1;
	}
	
	void Awake()
	{
		myGameObject=this.gameObject;
		myTransform=this.gameObject.transform;
		myGameObject.SetActive(false);
		
	}
	// Update is called once per frame
	void Update () {
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		// Translate uses local space, so the rotation copied from BP in CanisterFire sets the
		// direction.
		myTransform.Translate(Vector3.forward*15*Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider X)
	{
		// Flat 30 damage, with the Danzhuofeiji sprite placed on the target. This branch does not
		// park or deactivate the shell.
		if(X.gameObject.tag=="feiji" && LevelIndex==22){
			Danzhuofeiji.position=new Vector3(X.transform.position.x,X.transform.position.y,X.transform.position.z);
			DanzhuofeijiSprite.DoAnim(0);
			X.gameObject.GetComponent<FeijiController1>().HP-=30;
			// The isDead check keeps Dead from running again on a target already at or below 0 HP.
			if(X.gameObject.GetComponent<FeijiController1>().HP<1 && !X.gameObject.GetComponent<FeijiController1>().isDead){
				X.gameObject.GetComponent<FeijiController1>().Dead();
			}
		}
		// Each tag test below is independent. icy and car targets die in one hit whatever their
		// HP. The others lose a fixed 10, or 30 for jidiPoor.
		if(X.gameObject.name=="Wall"){
			if(X.gameObject.tag=="icy" && !X.gameObject.GetComponent<icyBuilding>().isDead)
			{
				X.gameObject.GetComponent<icyBuilding>().Dead();
			}
			if(X.gameObject.tag=="car" && !X.gameObject.GetComponent<CarController>().isDead)
			{
				X.gameObject.GetComponent<CarController>().Dead();
			}
			if(X.gameObject.tag == "duqi")
			{
				X.gameObject.GetComponent<DuqiController>().HP-=10;
				if(X.gameObject.GetComponent<DuqiController>().HP<1 && !X.gameObject.GetComponent<DuqiController>().isDead)
				{
					X.gameObject.GetComponent<DuqiController>().Dead();
				}
			}
			if(X.gameObject.tag == "ranliao")
			{
				X.gameObject.GetComponent<RanliaoController>().HP-=10;
				if(X.gameObject.GetComponent<RanliaoController>().HP<1 && !X.gameObject.GetComponent<RanliaoController>().isDead)
				{
					X.gameObject.GetComponent<RanliaoController>().Dead();
				}
			}
			if(X.gameObject.tag == "poor")
			{
				X.gameObject.GetComponent<poorBuilding>().HP-=10;
				if(X.gameObject.GetComponent<poorBuilding>().HP<1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
				{
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
			if(X.gameObject.tag == "jidiPoor")
			{
				X.gameObject.GetComponent<BinggongchangDead>().HP-=30;
				if(X.gameObject.GetComponent<BinggongchangDead>().HP<1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead)
				{
					X.gameObject.GetComponent<BinggongchangDead>().Dead();
				}
			}
			Danzhuo.position=new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			// Parked at OP before deactivating, so it sits there until the next CanisterFire.
			myTransform.position=new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
		}
		if(X.gameObject.name == "Enemy"){
			Danzhuo.position=new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			// Unlike the wall branch, this parks the shell at height 4 rather than at OP's y.
			myTransform.position=new Vector3(OP.position.x,4,OP.position.z);
			myGameObject.SetActive(false);
			// Example: on level 5 a boss takes nothing. On level 18 its HP can drop below 1 but
			// Dead is not called here.
			if(X.gameObject.tag == "boss" && LevelIndex!=5)
			{
				X.gameObject.GetComponent<Boss1Controller>().HP-=(Dama*DamaRate*TC.MultiDama);
				if(X.gameObject.GetComponent<Boss1Controller>().HP<1 && LevelIndex!=18)
					X.gameObject.GetComponent<Boss1Controller>().Dead();
			}
			else if(X.gameObject.tag != "boss")
			{
				// Non-boss enemies carry their HP on a NavMesh component. Dead is called whenever
				// HP is below 1, with no isDead check.
				X.gameObject.GetComponent<NavMesh>().HP-=(Dama*DamaRate*TC.MultiDama);
				if(X.gameObject.GetComponent<NavMesh>().HP<1)
					X.gameObject.GetComponent<NavMesh>().Dead();
			}			
		}
		// The box and Collider hits below do not park or deactivate the shell.
		if(X.gameObject.tag == "box" && !X.gameObject.GetComponent<BoxController>().isDead){
			X.gameObject.GetComponent<BoxController>().HP-=100;
			if(X.gameObject.GetComponent<BoxController>().HP<1 && !X.gameObject.GetComponent<BoxController>().isDead){
				X.gameObject.GetComponent<BoxController>().Dead();	
			}
		}
		if(X.gameObject.name=="Collider" && !X.gameObject.GetComponent<OilController>().isDead){
			X.gameObject.GetComponent<OilController>().Dead();
		}
	}
	
	public void CanisterFire()
	{
		// Activating first triggers Start on the first shot, before any contact needs Dama.
		myGameObject.SetActive(true);
		// Spawned 2 units above BP, copying BP's rotation component by component.
		myTransform.position=new Vector3(BP.position.x,BP.position.y+2,BP.position.z);
		myTransform.rotation = new Quaternion(BP.rotation.x,BP.rotation.y,BP.rotation.z,BP.rotation.w);
	}
}
