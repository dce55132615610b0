/*
 * Moves a reusable laser shot whose beam is trimmed against Wall and Tank objects and whose
 * trigger damages the Tank through x. Awake hides the object. Once the shot is activated, Update
 * moves it and raycasts from child 0 each frame. It sizes the LineRenderer and BoxCollider from
 * the horizontal distance to the nearest hit and retires the shot within 0.8 units. OnTriggerEnter
 * applies damage and parks the shot at OP after a Wall or Tank contact, and Disappear retires it
 * after 1.5 seconds. timerControl, shared by Update, Disappear and OnDisable, keeps one timer per
 * activation.
 */
using UnityEngine;
using System.Collections;

public class LaserBulletNew : MonoBehaviour {
	
	public float speed = 18;
	public float deltaDis = -1;
	/// <summary>
	/// Its AudioSource plays when a hit leaves the Tank below 30% of HPupbound and
	/// PlayerMove.SoundIndex is 0.
	/// </summary>
	public GameObject soundBloodWarning;
	public PackedSprite Blood;
	/// <summary>
	/// Start copies Dama from EnemyCtrl.Emy3, so EnemyCtrl must be assigned before the shot is
	/// first activated.
	/// </summary>
	public EnemyConLevel EnemyCtrl;
	private LineRenderer laserRender;
	private GameObject myGameObject;
	private Transform myTransform;
	public Transform OP;					
	private float rayDis = 3;
	private bool timerControl;
	
	public PlayerMove x;
	private string hitname = string.Empty;
	private Ray rayLaser;
	RaycastHit hit;
	LayerMask layerMask;
	Vector3 forward;
	public float Dama;
	public float DamaRate;
	public TankCollider TC;

	/// <summary>
	/// Runs at first activation, because Awake hides the object. A zero Dama falls back to 7656.
	/// PlayerPrefs gives 0 for a missing "Dama" key, and that becomes 1.
	/// </summary>
	void Start()
	{
		Dama = EnemyCtrl.Emy3.Dama;
		DamaRate = PlayerPrefs.GetFloat("Dama");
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
		// All bits except bit 8 are set, so the raycast skips layer 8.
		layerMask = 1 << 8;					
		layerMask = ~layerMask;				
		
	}
	
	void Update () 
	{
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		
		// The Disappear timer starts only on an unpaused frame while the shot is active.
		if( myGameObject.activeSelf && !timerControl)
		{
			StartCoroutine(Disappear());
			timerControl = true;
		}
		// Moves 15 units per second along local z, independent of frame rate.
		myTransform.Translate(new Vector3(0, 0, 1) * 15 * Time.deltaTime);
		
		forward = myTransform.GetChild(0).transform.TransformDirection(Vector3.forward);

		rayLaser = new Ray(myTransform.GetChild(0).transform.position, forward * (rayDis + 2));
		Debug.DrawRay(myTransform.GetChild(0).transform.position, forward * (rayDis + 2), Color.blue);
		
		// The range is infinite with layer 8 skipped, and only the nearest collider counts.
		if (Physics.Raycast(rayLaser, out hit, Mathf.Infinity, layerMask))		 
		{
			hitname = hit.collider.name;
			if(hitname == "Wall" || hitname == "Tank")
			{
				// Distance in the xz plane, ignoring height. From (1,0,1) to (4,2,5) it is
				// sqrt(9+16) = 5, which fits no range below, so the previous size stays.
				deltaDis = Mathf.Sqrt((hit.point.x - myTransform.transform.position.x) * (hit.point.x - myTransform.transform.position.x) + (hit.point.z - myTransform.transform.position.z) * (hit.point.z - myTransform.transform.position.z));
				if(deltaDis > 5f) 
				{
					rayDis = 5f;
					laserRender.SetPosition(0, new Vector3(0,0,-1));
					laserRender.SetPosition(1, new Vector3(0,0,5));
					myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,2.5f);
					myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
				}
				// The beam ends at the obstacle: deltaDis 2 gives line end 3, collider centre 1.5
				// and depth 2.5.
				if(deltaDis > 0.8f && deltaDis < 5f)
				{
					rayDis = deltaDis;
					laserRender.SetPosition(0, new Vector3(0,0,-1));
					laserRender.SetPosition(1, new Vector3(0,0,deltaDis + 1));
					
					myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,(deltaDis + 1) / 2);
					myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,deltaDis + 0.5f);
				}
				// Within 0.8 units the shot is hidden and returned to OP. Deactivation stops the
				// pending Disappear coroutine.
				if(deltaDis > 0 && deltaDis <= 0.8f)
				{
					rayDis = 0;
					laserRender.SetPosition(0, new Vector3(0,0,-1));
					laserRender.SetPosition(1, new Vector3(0,0,0.001f));
					
					myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,0.25f);
					myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
					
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
				// The nearest hit is neither Wall nor Tank, so the beam stays at its full 5 units.
				rayDis = 5f;
				laserRender.SetPosition(0, new Vector3(0,0,-1));
				laserRender.SetPosition(1, new Vector3(0,0,5));
				myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,2.5f);
				myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
			}
		}
		else 
		{
			rayDis = 5f;
			laserRender.SetPosition(0, new Vector3(0,0,-1));
			laserRender.SetPosition(1, new Vector3(0,0,5));
			myTransform.transform.GetComponent<BoxCollider> ().center = new Vector3 (0,0,2.5f);
			myTransform.transform.GetComponent<BoxCollider> ().size = new Vector3 (0.15f,5f,5f);
		}
	}
	
	/// <summary>
	/// The name and tag checks are independent. A Wall or Tank contact ends the shot; other
	/// contacts leave it moving.
	/// </summary>
	void OnTriggerEnter(Collider X)
	{
		if(X.gameObject.name == "Wall")
		{
			// icy objects are destroyed at once and duqi and poor lose 10 HP; isDead prevents a
			// second Dead call.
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
			myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
			myGameObject.SetActive(false);
		}
		
		// A Tank contact always parks and hides the shot, even when the damage below is skipped.
		if(X.gameObject.name == "Tank")
		{
			// Damage is skipped while the shield is up or when HP is already 0.
			if(x.myc.HP>0&&!x.isHudun){
				x.myc.HP = x.myc.HP - Dama;
				// The warning threshold is 30% of HPupbound. With HPupbound 1000, any hit that
				// leaves HP below 300 replays Blood animation 0, and the warning sound plays when
				// PlayerMove.SoundIndex is 0.
				if(x.myc.HP < x.HPupbound * 0.3f) {
					if (PlayerMove.SoundIndex == 0) {
						soundBloodWarning.audio.Play ();		}
					Blood.PlayAnim (0);
				}
				// HPrefresh runs after every damaging hit, before the death check.
				x.HPrefresh();
				if(x.myc.HP < 1)
				{
					x.HP.DoAnim(1);
					// HP is clamped to 0 before PlayerDead, so the HP > 0 test above blocks any
					// further damage.
					x.myc.HP = 0;

					x.PlayerDead();
				}
			}
			// Unlike the other parking paths, this one fixes y at 4 instead of taking it from OP.
			myTransform.position = new Vector3(OP.position.x, 4f, OP.position.z);
			myGameObject.SetActive(false);
		}
		
		// A box loses 100 HP per check, and isDead keeps Dead from running twice.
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
		
		// Colliders named Collider must carry an OilController; one contact finishes them.
		if(X.gameObject.name == "Collider" && !X.gameObject.GetComponent<OilController>().isDead) {
			X.gameObject.GetComponent<OilController>().Dead();
		}
	}
	
	/// <summary>
	/// Parks and hides the shot after 1.5 seconds unless it is already at OP.
	/// </summary>
	IEnumerator Disappear()
	{
		yield return new WaitForSeconds(1.5f);
		
		// The comparison is approximate, so a shot already parked at OP is left as it is.
		if(myTransform.position != OP.position) 
		{
			myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
			myGameObject.SetActive(false);
			hitname = string.Empty;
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
	/// Trims the beam to deltaDis + 1 using the hit stored by the last raycast in Update. When 0
	/// &lt;= deltaDis &lt;= 0.8 it then overrides that with a 0-to-0.001 line and a 0.5-deep
	/// collider and retires the shot. Its local forward hides the field of the same name.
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
