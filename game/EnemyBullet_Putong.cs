/*
 * Moves a pooled enemy shell forward at 12 units per second while unpaused, and applies damage on
 * its hits. On an object named Wall, a poor building loses Emy1's Dama, while jidiPoor, ranliao
 * and duqi targets lose a flat 30 HP. On a Tank, the player loses Dama through MainCode. After
 * either hit the shell returns to OP and is deactivated for reuse.
 */
using UnityEngine;

public class EnemyBullet_Putong : MonoBehaviour {
	
	GameObject myGameObject;
	Transform myTransform;
	public Transform OP;
	public PlayerMove MainCode;
	public PackedSprite[] Blood;
	public Transform Danzhuo;
	public PackedSprite DanzhuoSprite;
	public EnemyConLevel EnemyCtrl;
	public float Dama;
	public GameObject soundBloodWarning;
	// Use this for initialization
	void Start () {
		// Awake deactivates the shell, so this runs on its first activation and takes Dama from
		// EnemyCtrl.Emy1 then.
		Dama = EnemyCtrl.Emy1.Dama;
	}
	
	void Awake () {
		myGameObject = gameObject;
		myTransform = gameObject.transform;
		myGameObject.SetActive(false);
		// The warning sound is looked up in Awake, so it is set before the shell is ever fired.
		soundBloodWarning = GameObject.Find ("Music/BloodWarning").gameObject;
		
	}
	
	
	void Update () {

		if ( PauseGameController.GetInstance().GetIsPaused() )
			return;
		
		myTransform.Translate (Vector3.forward*12*Time.deltaTime);
		
		
	}
	void OnTriggerEnter (Collider X) {
		if (X.gameObject.name == "Wall") { 
			Danzhuo.position = new Vector3 (myTransform.position.x, 4, myTransform.position.z);
			DanzhuoSprite.DoAnim(0);

			
			if(X.gameObject.tag == "poor")
			{
				X.gameObject.GetComponent<poorBuilding>().HP -= Dama;  
				if( X.gameObject.GetComponent<poorBuilding>().HP  < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
				{
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
			if(X.gameObject.tag == "jidiPoor")
			{
				// This target and the next two lose 30 HP per shell whatever Dama is, so a 100 HP
				// target goes 70, 40, 10, then -20 and dies on the fourth hit.
				X.gameObject.GetComponent<BinggongchangDead>().HP -= 30; 
				// The isDead test keeps Dead from being called again when later shells drive HP
				// further below 1.
				if( X.gameObject.GetComponent<BinggongchangDead>().HP  < 1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead)
				{
					X.gameObject.GetComponent<BinggongchangDead>().Dead();
				}
			}
			if(X.gameObject.tag == "ranliao" )
			{
				X.gameObject.GetComponent<RanliaoController>().HP -= 30;
				if(X.gameObject.GetComponent<RanliaoController>().HP < 1 && !X.gameObject.GetComponent<RanliaoController>().isDead)
				{
					X.gameObject.GetComponent<RanliaoController>().Dead();
				}


			}
			if(X.gameObject.tag == "duqi" )
			{
				X.gameObject.GetComponent<DuqiController>().HP -= 30;
				if(X.gameObject.GetComponent<DuqiController>().HP < 1 && !X.gameObject.GetComponent<DuqiController>().isDead)
				{
					X.gameObject.GetComponent<DuqiController>().Dead();
				}
				
				
			}
			// After a wall hit the shell returns to OP's exact position; after a tank hit it
			// returns to OP's x and z at height 4.
			myTransform.position = new Vector3 (OP.position.x, OP.position.y, OP.position.z); 
			myGameObject.SetActive (false);
		}
		if (X.gameObject.name == "Tank") { 
			Danzhuo.position = new Vector3 (myTransform.position.x, 4, myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			if (MainCode.myc.HP > 0 && !MainCode.isHudun) {
				
				MainCode.myc.HP -= Dama;
				// HP is checked after the damage, so the hit that crosses 30 percent of HPupbound
				// triggers the warning.
				if (MainCode.myc.HP < MainCode.HPupbound * 0.3f) {
					if(PlayerMove.SoundIndex==0)
					{
						soundBloodWarning.audio.Play ();
					}
					Blood [0].PlayAnim (0);
				} 
				MainCode.HPrefresh ();
				
				// Below 1 counts as dead: HP is set to 0, which the gate above skips, so a dead tank
				// takes no more shell damage.
				if (MainCode.myc.HP < 1) {
					MainCode.HP.DoAnim (1);
					MainCode.myc.HP = 0f;
					MainCode.PlayerDead ();
				}
				
			}
			myTransform.position = new Vector3 (OP.position.x, 4, OP.position.z);
			myGameObject.SetActive (false);
		}
		
	}
}
