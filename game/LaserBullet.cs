/*
 * Moves a reusable laser shot and resizes its beam against Wall and Enemy objects. Awake hides the
 * object at once. Once the shot is activated, Update moves it, raycasts ahead from its first child
 * and fits the LineRenderer and BoxCollider to the horizontal distance to the nearest hit.
 * OnTriggerEnter applies damage to whatever that collider touches, scaled by values read from
 * PlayerPrefs. A shot is retired, meaning hidden and moved back to OP, by a hit closer than 0.8
 * units, by touching a Wall, or by the 1.5 second Disappear coroutine. timerControl is the state
 * that Update, Disappear and OnDisable share.
 */
using UnityEngine;
using System.Collections;

public class LaserBullet : MonoBehaviour {
	
	public float speed = 18;
	/// <summary>
	/// Horizontal distance from the shot to the last Wall or Enemy hit; -1 means nothing has been
	/// measured since the last close-range retire.
	/// </summary>
	public float deltaDis = -1;

	private LineRenderer laserRender;
	private GameObject myGameObject;
	private Transform myTransform;
	public Transform OP;					
	/// <summary>
	/// Every branch that resizes the beam writes this value, and the next frame uses it to scale
	/// the ray direction and its debug line. Ray normalizes its direction, so only the drawn length
	/// changes.
	/// </summary>
	private float rayDis = 3;
	private bool timerControl;
	public Transform EP;
	public PlayerMove x;
	private string hitname = string.Empty;
	private Ray rayLaser;
	RaycastHit hit;
	LayerMask layerMask;
	Vector3 forward;
	/// <summary>
	/// Base damage for each Enemy hit; Start replaces the Inspector value.
	/// </summary>
	public float Dama;
	public float DamaRate;
	public TankCollider TC;
	/// <summary>
	/// Read from the "LI" preference. Level 22 enables feiji hits, level 5 turns off Enemy damage,
	/// and on level 18 this shot never calls Dead on a boss.
	/// </summary>
	int LevelIndex = 0;
	public Transform Danzhuofeiji;
	public PackedSprite DanzhuofeijiSprite;

    /// <summary>
    /// Awake hides the object, so Start runs only when the shot is first activated, and the
    /// preferences are read once at that point. PlayerPrefs returns 0 for a missing key, so an
    /// unset or zero Dama becomes 7656 and DamaRate becomes 1, which leaves damage unscaled.
    /// </summary>
    void Start()
    {
		Dama = PlayerPrefs.GetFloat ("Dama_laser");
		DamaRate = PlayerPrefs.GetFloat("Dama");
		LevelIndex = PlayerPrefs.GetInt ("LI");
		if(Dama==0)
		{
			Dama = 7656;
		}
		if (DamaRate == 0) {
			DamaRate=1;		}

    }

	void Awake()
	{
		speed = 18;
		laserRender = GetComponent<LineRenderer>();
		deltaDis = -1;						
		rayDis = 6;							
		myGameObject = gameObject;						
		myTransform = gameObject.transform;			
		timerControl = false;
		myGameObject.SetActive(false);					 
		// Bit 8 is set and then inverted, so the raycast in Update hits every layer except layer
		// 8.
		layerMask = 1 << 8;					
		layerMask = ~layerMask;				
		
	}
	
	void Update () 
	{
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		// timerControl makes sure only one Disappear timer runs per activation; it is cleared when
		// the timer ends or the shot is hidden.
		if( myGameObject.activeSelf && !timerControl)
		{
			StartCoroutine(Disappear());
			timerControl = true;
		}
		// Moves 15 units per second along the shot's own z axis, scaled by frame time.
		myTransform.Translate(new Vector3(0, 0, 1) * 15 * Time.deltaTime);

		// Child 0 must exist. Its forward axis aims the ray, while the distances below are
		// measured from the shot's own position.
		forward = myTransform.GetChild(0).transform.TransformDirection(Vector3.forward);

		rayLaser = new Ray(myTransform.GetChild(0).transform.position, forward * (rayDis + 2));
		Debug.DrawRay(myTransform.GetChild(0).transform.position, forward * (rayDis + 2), Color.blue);

		// The range is infinite and layer 8 is skipped. Only the nearest collider is reported, so
		// a Wall in front hides an Enemy behind it.
		if (Physics.Raycast(rayLaser, out hit, Mathf.Infinity, layerMask))		 
		{
			hitname = hit.collider.name;
			if(hitname == "Wall" || hitname == "Enemy")
			{
				// Distance in the xz plane only, so height is ignored. Example: shot at (0,0,0)
				// and hit at (3,5,4) give sqrt(9+16) = 5. That value fits none of the ranges
				// below, so the beam keeps last frame's size.
				deltaDis = Mathf.Sqrt((hit.point.x - myTransform.transform.position.x) * (hit.point.x - myTransform.transform.position.x) + (hit.point.z - myTransform.transform.position.z) * (hit.point.z - myTransform.transform.position.z));
				// Full-length beam: the line runs from z -1 to 5 and the collider is 5 deep,
				// centred at 2.5.
				if(deltaDis > 5f) 
				{
					rayDis = 5f;
					laserRender.SetPosition(0, new Vector3(0,0,-1));
					laserRender.SetPosition(1, new Vector3(0,0,5));
					myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,2.5f);
					myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
				}
				// The beam is trimmed to end at the obstacle. For deltaDis 3 the line runs from z
				// -1 to 4 and the collider is centred at 2 with depth 3.5, so the trigger still
				// reaches the target.
				if(deltaDis > 0.8f && deltaDis < 5f)
				{
					rayDis = deltaDis;
					laserRender.SetPosition(0, new Vector3(0,0,-1));
					laserRender.SetPosition(1, new Vector3(0,0,deltaDis + 1));
					
					myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,(deltaDis + 1) / 2);
					myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,deltaDis + 0.5f);
				}
				// Within 0.8 units the shot is retired. Deactivating the GameObject also stops the
				// pending Disappear coroutine, and OnDisable clears timerControl. A distance of
				// exactly 0 matches no branch.
				if(deltaDis > 0 && deltaDis <= 0.8f)
				{
					rayDis = 0;
					laserRender.SetPosition(0, new Vector3(0,0,-1));
					laserRender.SetPosition(1, new Vector3(0,0,0.001f));

					myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,0.25f);
					myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
					
					// The lines after this still run in this frame, because deactivation does not
					// end the current Update.
					myGameObject.SetActive(false);
					myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
					hitname = string.Empty;
					deltaDis = -1;
					rayLaser = new Ray(myTransform.GetChild(0).transform.position, forward * 0);
					Debug.DrawRay(myTransform.GetChild(0).transform.position, forward * 0);
				}
			}
			else
			{
				// The nearest hit is something else, so the beam stays at full length even if a
				// Wall or Enemy lies behind it.
				rayDis = 5f;
				laserRender.SetPosition(0, new Vector3(0,0,-1));
				laserRender.SetPosition(1, new Vector3(0,0,5));
				myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,2.5f);
				myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
			}
		}
		else 
		{
			// Nothing on the unmasked layers lies ahead, so the beam stays at full length.
			rayDis = 5f;
			laserRender.SetPosition(0, new Vector3(0,0,-1));
			laserRender.SetPosition(1, new Vector3(0,0,5));
			myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,2.5f);
			myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
		}
	}
	/// <summary>
	/// Each test below is a separate if, so one collider can match several of them. The name
	/// selects Wall or Enemy handling, the tag selects the component, and the tagged object must
	/// carry that component.
	/// </summary>
	void OnTriggerEnter(Collider X)
	{
		// Only on level 22: Danzhuofeiji moves to the struck object, its animation 0 plays, and
		// the object loses 30 HP. The isDead test makes sure Dead is called once.
		if(X.gameObject.tag == "feiji" && LevelIndex == 22){
			Danzhuofeiji.position = new Vector3(X.transform.position.x,
			                                    X.transform.position.y,
			                                    X.transform.position.z);
			DanzhuofeijiSprite.DoAnim(0);
			X.gameObject.GetComponent<FeijiController1>().HP = X.gameObject.GetComponent<FeijiController1>().HP - 30;
			if( X.gameObject.GetComponent<FeijiController1>().HP < 1 && !X.gameObject.GetComponent<FeijiController1>().isDead)
			{
				X.gameObject.GetComponent<FeijiController1>().Dead ();
			}
		}
		// Walls stop the shot: whatever the tag, the shot returns to OP and hides after the damage
		// below. icy objects fall in one contact, duqi and poor lose 10 HP, and jidiPoor loses 30.
		if(X.gameObject.name == "Wall")
		{
			if(X.gameObject.tag == "icy" && !X.gameObject.GetComponent<icyBuilding>().isDead) {	
				X.gameObject.GetComponent<icyBuilding>().Dead();					
			}
			if(X.gameObject.tag == "duqi"){
				X.gameObject.GetComponent<DuqiController>().HP -= 10;
				if(X.gameObject.GetComponent<DuqiController>().HP < 1 && !X.gameObject.GetComponent<DuqiController>().isDead) {	
					X.gameObject.GetComponent<DuqiController>().Dead();					
				}
			}
			if(X.gameObject.tag == "poor"){
				X.gameObject.GetComponent<poorBuilding>().HP -= 10;
				if(X.gameObject.GetComponent<poorBuilding>().HP < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead) {	
					X.gameObject.GetComponent<poorBuilding>().Dead();					
				}
			}
			if(X.gameObject.tag == "jidiPoor"){
				X.gameObject.GetComponent<BinggongchangDead>().HP -= 30;
				if(X.gameObject.GetComponent<BinggongchangDead>().HP < 1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead) {	
					X.gameObject.GetComponent<BinggongchangDead>().Dead();					
				}
			}
			myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
			myGameObject.SetActive(false);
		}
		
		// An Enemy contact deals Dama * DamaRate * TC.MultiDama and does not hide the shot, so one
		// pass can hit several enemies. Example: 7656 * 1 * 2 = 15312. On level 5 neither branch
		// runs.
		if(X.gameObject.name == "Enemy")
		{
			if(X.gameObject.tag == "boss" && LevelIndex != 5)
			{
				X.gameObject.GetComponent<Boss1Controller>().HP -= Dama*DamaRate* TC.MultiDama;
				// On level 18 the boss HP can drop below 1 without this shot calling Dead.
				if(X.gameObject.GetComponent<Boss1Controller>().HP < 1 && LevelIndex != 18){
					X.gameObject.GetComponent<Boss1Controller>().Dead();
				}
			}
			else if(LevelIndex != 5){
				// jiguang runs on every non-boss hit, before the damage is applied.
				X.gameObject.GetComponent<NavMesh>().jiguang ();
				X.gameObject.GetComponent<NavMesh>().HP = X.gameObject.GetComponent<NavMesh>().HP - Dama*DamaRate* TC.MultiDama;
				if(X.gameObject.GetComponent<NavMesh>().HP < 1)
				{
					X.gameObject.GetComponent<NavMesh>().Dead();
				}
			}
		}
		
		// A box loses 100 HP per check, and the isDead test keeps Dead from running on a box that
		// is already destroyed.
		if((X.gameObject.tag == "box") && ( !X.gameObject.GetComponent<BoxController>().isDead))
		{
			X.gameObject.GetComponent<BoxController>().HP = X.gameObject.GetComponent<BoxController>().HP - 100;
			if(X.gameObject.GetComponent<BoxController>().HP < 1 && !X.gameObject.GetComponent<BoxController>().isDead) {	
				X.gameObject.GetComponent<BoxController>().Dead();					
			}
		}
		
		if((X.gameObject.tag == "box") && ( !X.gameObject.GetComponent<BoxController>().isDead))
		{
			X.gameObject.GetComponent<BoxController>().HP = X.gameObject.GetComponent<BoxController>().HP - 100;
			if(X.gameObject.GetComponent<BoxController>().HP < 1 && !X.gameObject.GetComponent<BoxController>().isDead) {	
				X.gameObject.GetComponent<BoxController>().Dead();					
			}
		}
		
		// Any collider named Collider must carry an OilController; one contact finishes it.
		if(X.gameObject.name == "Collider" && !X.gameObject.GetComponent<OilController>().isDead) {
			 X.gameObject.GetComponent<OilController>().Dead();
		}
	}

	/// <summary>
	/// Retires the shot 1.5 seconds after activation unless it is already parked at OP.
	/// </summary>
	IEnumerator Disappear()
	{
		yield return new WaitForSeconds(1.5f);
		
		// Vector3 != compares approximately. A shot that already sits at OP is left alone, and
		// timerControl is cleared either way.
		if(myTransform.position != OP.position) 
		{
			myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
			myGameObject.SetActive(false);
			hitname = string.Empty;
			// With rayDis at -2, the first debug ray after the next activation has zero length.
			rayDis = -2;
			rayLaser = new Ray(myTransform.GetChild(0).transform.position, forward * 0);
			Debug.DrawRay(myTransform.GetChild(0).transform.position, forward * 0);
		}
		timerControl = false;
	}
	
	/// <summary>
	/// A shot hidden before its timer ends loses that timer, so its next activation starts one.
	/// </summary>
	void OnDisable()
	{
		timerControl = false;
	}
	
	
	/// <summary>
	/// Uses the hit stored by the last raycast in Update and the same xz distance; its local
	/// forward hides the field of the same name. It trims the beam first, then retires the shot
	/// when deltaDis is from 0 to 0.8 inclusive. The retired shot gets a 0-to-0.001 line and a
	/// 0.5-deep collider, and deltaDis keeps its value. Example: deltaDis 0.5 first sets the line
	/// end to 1.5, and the retire block then overwrites it.
	/// </summary>
	void LaserDisappear()
	{
		Vector3 forward = myTransform.GetChild(0).transform.TransformDirection(Vector3.forward);
		rayLaser = new Ray(myTransform.GetChild(0).transform.position, forward * (3));
		Debug.DrawRay(myTransform.GetChild(0).transform.position, forward * (3), Color.blue);

		deltaDis = Mathf.Sqrt((hit.point.x - myTransform.transform.position.x) * (hit.point.x - myTransform.transform.position.x) + (hit.point.z - myTransform.transform.position.z) * (hit.point.z - myTransform.transform.position.z));
		laserRender.SetPosition(0, new Vector3(0,0,-1));
		laserRender.SetPosition(1, new Vector3(0,0,deltaDis + 1));

		myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,(deltaDis + 1) / 2);
		myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,deltaDis + 0.5f);
		if(deltaDis <= 0.8f && deltaDis >= 0)
		{
			rayDis = -2;
			laserRender.SetPosition(0, new Vector3(0,0,0));
			laserRender.SetPosition(1, new Vector3(0,0,0.001f));
			myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,0.25f);
			myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,0.5f);
			myGameObject.SetActive(false);

			myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
			hitname = string.Empty;
			rayLaser = new Ray(myTransform.GetChild(0).transform.position, forward * 0);
			Debug.DrawRay(myTransform.GetChild(0).transform.position, forward * 0);
		}
	}
 }
