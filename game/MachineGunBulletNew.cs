/*
 * A projectile that travels forward while unpaused and damages the object named Tank through
 * PlayerMove. On hitting a Tank it shows the blood warning below 30% health, refreshes the HP
 * display and triggers death at zero. Walls only take damage when tagged poor. After a wall or
 * tank hit the bullet parks at OP and deactivates.
 */
using UnityEngine;

public class MachineGunBulletNew : MonoBehaviour {

	public PackedSprite Blood;
	public GameObject soundBloodWarning;
	public EnemyConLevel EnemyCtrl;
	public PlayerMove MainCode;

	private GameObject myGameObject;
	private Transform myTransform;
	public Transform OP;
	public Transform Danzhuo;
	public PackedSprite DanzhuoSprite;
	public float Dama;
	public float DamaRate;
	public TankCollider TC;

	// Use this for initialization
	void Start () {
		// Scene objects are looked up by name here, so they must exist and be active when the
		// bullet is first activated.
		Blood = GameObject.Find("Bloodnew").GetComponent<PackedSprite>();
		soundBloodWarning = GameObject.Find("BloodWarning").gameObject;;
		EnemyCtrl = GameObject.Find("EnemyCtrl").GetComponent<EnemyConLevel>();
		DamaRate = PlayerPrefs.GetFloat("Dama");
		// Damage per hit comes from the enemy controller's Emy1 entry, not from PlayerPrefs.
		Dama = EnemyCtrl.Emy1.Dama;
		if(DamaRate == 0 )
		{
			DamaRate = 1;
		}
		
	}
	
	void Awake()
	{
		myGameObject = gameObject;
		myTransform = gameObject.transform;
		myGameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}

		myTransform.Translate(Vector3.forward*15*Time.deltaTime);
	}


	void OnTriggerEnter(Collider X){
		
		
		// hit wall
		if(X.gameObject.name == "Wall")
		{
			// The impact sprite plays for any wall, but only poor-tagged ones lose HP.
			Danzhuo.position = new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			if(X.gameObject.tag == "poor")
			{
				X.gameObject.GetComponent<poorBuilding>().HP -= Dama;
				if(X.gameObject.GetComponent<poorBuilding>().HP < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
				{
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
			myTransform.position = new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
		}
		
		
		// hit enemy
		if(X.gameObject.name == "Tank")
		{
			Danzhuo.position = new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			// Shots do nothing at HP 0 or while the shield is up.
			if(MainCode.myc.HP > 0 && !MainCode.isHudun)
			{
				MainCode.myc.HP -= Dama;
				
				// With HPupbound 1000 the warning starts once HP drops below 300; the sound plays
				// only when SoundIndex is 0.
				if(MainCode.myc.HP < MainCode.HPupbound*0.3f)
				{
					if(PlayerMove.SoundIndex == 0)
					{
						soundBloodWarning.audio.Play();
					}
					Blood.PlayAnim(0);
				}
				
				// The display is refreshed before the death check, so a fatal hit can first show a
				// negative value.
				MainCode.HPrefresh();
				if(MainCode.myc.HP < 1 )
				{
					MainCode.HP.DoAnim(1);
					// HP is clamped to 0 before PlayerDead runs.
					MainCode.myc.HP = 0;
					MainCode.PlayerDead();
				}
			}
			myTransform.position = new Vector3(OP.position.x,4,OP.position.z);
			myGameObject.SetActive(false);
		}
   		     	
	}
		
	
}
