/*
 * Moves an enemy shell forward at 12 units per second while the game is unpaused, and handles its
 * hits. An object named Wall gets an impact sprite and, if tagged poor, damage to its
 * poorBuilding. An object named Tank damages the player through MainCode. After either hit the
 * shell is parked at OP and deactivated, so the same object is reused.
 */
using UnityEngine;

public class EnemyBullet_Dazui : MonoBehaviour {
	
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

	/// <summary>
	/// Awake deactivates the shell, so Start runs only when the shell is first activated, and Dama
	/// is copied from EnemyCtrl.Emy3 at that point.
	/// </summary>
	void Start () {
		Dama = EnemyCtrl.Emy3.Dama;
		soundBloodWarning = GameObject.Find ("Music/BloodWarning").gameObject;
	}
	
	void Awake () {

		myGameObject = gameObject;
		myTransform = gameObject.transform;
		myGameObject.SetActive(false);
	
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
				// The isDead check means Dead is called only once, even when later shells push HP
				// further below 1.
				if( X.gameObject.GetComponent<poorBuilding>().HP  < 1&& !X.gameObject.GetComponent<poorBuilding>().isDead)
				{
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
	
			
			myTransform.position = new Vector3 (OP.position.x, OP.position.y, OP.position.z); 
			myGameObject.SetActive (false);
		}
		if (X.gameObject.name == "Tank") { 
			Danzhuo.position = new Vector3 (myTransform.position.x, 4, myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			// Damage applies only while HP is above 0 and no shield is up; the impact sprite plays
			// either way.
			if (MainCode.myc.HP > 0 && !MainCode.isHudun) {


				MainCode.myc.HP -= Dama;
				// The check comes after the damage: with HPupbound 1000, a hit that takes HP from
				// 320 to 280 crosses the 300 line and plays the blood animation.
				if (MainCode.myc.HP < MainCode.HPupbound * 0.3f) {
					
					Blood [0].PlayAnim (0);
					if(PlayerMove.SoundIndex==0)
					{
						soundBloodWarning.audio.Play ();
					}
				} 
				MainCode.HPrefresh ();
				
				if (MainCode.myc.HP < 1) {
					MainCode.HP.DoAnim (1);
					MainCode.myc.HP = 0f;
					MainCode.PlayerDead ();
				}
				
			}
			myTransform.position = new Vector3 (OP.position.x, 4f, OP.position.z);
			myGameObject.SetActive (false);
		}
	}
}
