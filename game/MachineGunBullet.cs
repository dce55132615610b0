/*
 * A projectile that flies along its own forward axis while the game is unpaused and reacts to what
 * its trigger touches. Enemy-named objects lose Dama*DamaRate*TC.MultiDama hit points, while
 * tagged props and buildings lose a fixed 30, or 100 for boxes, or are killed outright. On a wall
 * or enemy hit it places the Danzhuo impact sprite at the hit point, moves back to OP and
 * deactivates itself. Awake hides it at once, so it only runs after other code activates it.
 */
using UnityEngine;

public class MachineGunBullet : MonoBehaviour {

	/// <summary>
	/// Impact effect moved onto a struck feiji-tagged object; only used when LevelIndex is 22.
	/// </summary>
	public Transform Danzhuofeiji;
	public PackedSprite DanzhuofeijiSprite;

	private GameObject myGameObject;
	private Transform myTransform;
	/// <summary>
	/// Parking spot the bullet is moved back to whenever it deactivates after a hit.
	/// </summary>
	public Transform OP;
	public Transform Danzhuo;
	public PackedSprite DanzhuoSprite;
	public float Dama;
	public float DamaRate;
	public TankCollider TC;

	private int LevelIndex;

	// Use this for initialization
	void Start () {
		// GetInt and GetFloat return 0 for missing keys, so the zero checks below fill in
		// defaults; with nothing saved an enemy loses 50*1*MultiDama per hit.
		LevelIndex = PlayerPrefs.GetInt("LI");
		Dama = PlayerPrefs.GetFloat("Dama_machinegun");
		DamaRate = PlayerPrefs.GetFloat("Dama");
		if(Dama == 0 )
		{
			Dama = 50;
		}
		if(DamaRate == 0 )
		{
			DamaRate = 1;
		}
		
	}
	
	void Awake()
	{
		// Start runs on the first activation after this, so the PlayerPrefs reads wait until the
		// bullet is first used.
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

		// 15 units per second along the local forward axis, scaled by frame time.
		myTransform.Translate(Vector3.forward*15*Time.deltaTime);
	}


	/// <summary>
	/// The checks are separate ifs, so one collider can match more than one block, for example an
	/// Enemy-named object that is also tagged box.
	/// </summary>
	void OnTriggerEnter(Collider X){
		
		// hit feiji
		if(X.gameObject.tag == "feiji" && LevelIndex == 22)
		{
			// No deactivation happens in this branch, so the bullet keeps flying after hitting a
			// feiji.
			Danzhuofeiji.position = new Vector3(X.transform.position.x, X.transform.position.y, X.transform.position.z);
			DanzhuofeijiSprite.DoAnim(0);
			X.gameObject.GetComponent<FeijiController1>().HP -= 30;
			if( X.gameObject.GetComponent<FeijiController1>().HP < 1 && !X.gameObject.GetComponent<FeijiController1>().isDead)
			{
				X.gameObject.GetComponent<FeijiController1>().Dead();
			}
		}
		
		// hit wall
		if(X.gameObject.name == "Wall")
		{
			// Icy buildings and cars die on one hit whatever their HP; the isDead check keeps Dead
			// from being called twice.
			if(X.gameObject.tag == "icy" && !X.gameObject.GetComponent<icyBuilding>().isDead)
			{
				X.gameObject.GetComponent<icyBuilding>().Dead();
			}
			if(X.gameObject.tag == "car" && !X.gameObject.GetComponent<CarController>().isDead)
			{
				X.gameObject.GetComponent<CarController>().Dead();
			}
			if(X.gameObject.tag == "duqi")
			{
				X.gameObject.GetComponent<DuqiController>().HP -= 30;
				if(X.gameObject.GetComponent<DuqiController>().HP < 1 && !X.gameObject.GetComponent<DuqiController>().isDead)
				{
					X.gameObject.GetComponent<DuqiController>().Dead();
				}
			}
			if(X.gameObject.tag == "poor")
			{
				X.gameObject.GetComponent<poorBuilding>().HP -= 30;
				if(X.gameObject.GetComponent<poorBuilding>().HP < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
				{
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
			if(X.gameObject.tag == "jidiPoor")
			{
				X.gameObject.GetComponent<BinggongchangDead>().HP -= 30;
				if(X.gameObject.GetComponent<BinggongchangDead>().HP < 1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead)
				{
					X.gameObject.GetComponent<BinggongchangDead>().Dead();
				}
			}
			if(X.gameObject.tag == "ranliao")
			{
				X.gameObject.GetComponent<RanliaoController>().HP -= 30;
				if(X.gameObject.GetComponent<RanliaoController>().HP < 1 && !X.gameObject.GetComponent<RanliaoController>().isDead)
				{
					X.gameObject.GetComponent<RanliaoController>().Dead();
				}
			}
			// Impact is shown at height 4, then the bullet returns to OP's full position and is
			// disabled until reused.
			Danzhuo.position = new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			myTransform.position = new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
		}
		
		
		// hit enemy
		if(X.gameObject.name == "Enemy")
		{
			Danzhuo.position = new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
			// Unlike the wall branch, the parking height here is forced to 4 instead of OP's y.
			myTransform.position = new Vector3(OP.position.x,4,OP.position.z);
			myGameObject.SetActive(false);
			// In level 5 a boss takes no damage, because the else branch skips boss tags; in level
			// 18 boss HP drops but Dead is not called here. With Dama 50, DamaRate 1 and MultiDama
			// 2 a hit removes 100.
			if(X.gameObject.tag == "boss" && LevelIndex != 5)
			{
				X.gameObject.GetComponent<Boss1Controller>().HP -= Dama*DamaRate*TC.MultiDama;
				
				if(X.gameObject.GetComponent<Boss1Controller>().HP < 1 && LevelIndex != 18)
				{
					X.gameObject.GetComponent<Boss1Controller>().Dead();
				}
			}else
			{
				if(X.gameObject.tag != "boss")
				{
					X.gameObject.GetComponent<NavMesh>().HP -= Dama*DamaRate*TC.MultiDama;
					if(X.gameObject.GetComponent<NavMesh>().HP < 1 )
					{
						X.gameObject.GetComponent<NavMesh>().Dead();
					}
				}	
			}
		}
		
		// hit box
		if(X.gameObject.tag == "box" && !X.gameObject.GetComponent<BoxController>().isDead)
		{
			// The isDead check on entry stops damage to a box that is already dead.
			X.gameObject.GetComponent<BoxController>().HP -= 100;
			if(X.gameObject.GetComponent<BoxController>().HP < 1 && !X.gameObject.GetComponent<BoxController>().isDead)
			{
				X.gameObject.GetComponent<BoxController>().Dead();
			}
		}
		if(X.gameObject.name == "Collider")
		{
			if(!X.gameObject.GetComponent<OilController>().isDead)
			{
				X.gameObject.GetComponent<OilController>().Dead();
			}
		}
   		     	
	}
	
	
	/// <summary>
	/// Handles solid collisions with oil colliders; turning the collider off before Dead stops
	/// further contacts from firing on it.
	/// </summary>
	void OnCollisionEnter(Collision X){
		
		if(X.gameObject.name == "Collider")
		{
			if(!X.gameObject.GetComponent<OilController>().isDead)
			{
				X.gameObject.collider.enabled = false; 
				X.gameObject.GetComponent<OilController>().Dead();
			}
		}// hit entour		
   		     	
	}
		
	
}
