/*
 * Drives an enemy shell that ricochets like the player's but hurts the player's tank instead of
 * enemies. Awake hides it at once, so Start, which reads Dama from EnemyCtrl.Emy2, runs only when
 * the shell is first activated. Update moves the shell and arms a 100 s timeout. OnCollisionEnter
 * reflects it off walls, the tank and oil targets, then applies tank damage, oil kills or building
 * damage. A tank hit, a fourth bounce or the timeout each return the shell to OP and hide it.
 */
using UnityEngine;
using System.Collections;

public class BouneBulletNew : MonoBehaviour {
    public EnemyConLevel EnemyCtrl;
    public PlayerMove MainCode;
    public PackedSprite Blood;
    public GameObject soundBloodWarning;
	bool disappearControl;
	GameObject myGameObject;
	Transform myTransform;
	int reflectNum;
    public Transform OP;
    public Vector3 newDir;
    public Vector3 curDir;
    public ContactPoint contact;
    public Transform Danzhuo;
    public PackedSprite DanzhuoSprite;
    public Transform tempRotation;
    public float Dama;
    public float DamaRate;
    public TankCollider TC;
	// Use this for initialization
	void Start () {
        // A zero damage value from Emy2 falls back to 1235, and a missing Dama preference falls
        // back to a rate of 1.
        Dama = EnemyCtrl.Emy2.Dama;
        DamaRate = PlayerPrefs.GetFloat("Dama");
        if (Dama == 0f)
        {
            Dama = 1235f;
        }
        if (DamaRate == 0f)
        {
            DamaRate = 1f;
        }

	}

    void Awake()
    {
        myGameObject = gameObject;
        myTransform = gameObject.transform;
        myGameObject.SetActive(false);
        reflectNum = 0;
        // tempRotation is zeroed so that its x and z rotation parts, copied in on each bounce,
        // keep the shell turning only about y.
        tempRotation.eulerAngles = new Vector3(0, 0, 0);
    }
	
	// Update is called once per frame
    void Update()
    {
        if (PauseGameController.GetInstance().GetIsPaused())
        {
            return;
        }
        if (!disappearControl && myGameObject.activeSelf)
        {
            disappearControl = true;
            StartCoroutine(Disappear());
        }
		myTransform.Translate(Vector3.forward * 10 * Time.deltaTime);
        // Height is pinned at -2, so the explosion placed 9 above it on a bounce sits at 7.
        myTransform.position = new Vector3(myTransform.position.x, -2, myTransform.position.z);
    }

    void OnCollisionEnter(Collision X)
    {
        if (X.gameObject.name == "Wall" || X.gameObject.name == "Tank" || X.gameObject.name == "Collider")
        {

            // The tank counts as a bounce surface too, so a tank hit adds to reflectNum before the
            // shell is hidden below.
            contact = X.contacts[0];
            curDir = myTransform.TransformDirection(Vector3.forward);
            newDir = Vector3.Reflect(curDir, contact.normal);
            myTransform.rotation = Quaternion.FromToRotation(Vector3.forward, newDir);
            myTransform.rotation = new Quaternion(tempRotation.rotation.x, myTransform.rotation.y, tempRotation.rotation.z, myTransform.rotation.w);
            reflectNum++;
            if (reflectNum > 3)
            {
                myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
                myGameObject.SetActive(false);
                reflectNum = 0;
            }
            // The explosion shows at every bounce, including the fourth, which uses the position
            // just reset to OP.
            Danzhuo.position = new Vector3(myTransform.position.x, myTransform.position.y + 9, myTransform.position.z);
            DanzhuoSprite.DoAnim(0);


            if (X.gameObject.name == "Tank")
            {
                // Damage applies only while HP is above 1 and isHudun is false; the shell is
                // hidden either way.
                if (MainCode.myc.HP > 1f&&!MainCode.isHudun)
                {
                    MainCode.myc.HP -= Dama;
                    // The warning fires once HP falls under 30% of HPupbound, e.g. below 300 when
                    // HPupbound is 1000. The sound plays only when SoundIndex is 0, while the
                    // blood animation plays regardless.
                    if (MainCode.myc.HP < MainCode.HPupbound * 0.3f)
                    {
                        if (PlayerMove.SoundIndex == 0)
                        {
                            soundBloodWarning.audio.Play();
                        }
                        Blood.PlayAnim(0);
                    }
                    MainCode.HPrefresh();
                    // HP below 1 counts as dead: HP is clamped to 0 and PlayerDead is called.
                    if (MainCode.myc.HP < 1f)
                    {
                        MainCode.HP.DoAnim(1);
                        MainCode.myc.HP = 0f;
                        MainCode.PlayerDead();
                    }
                }
                // A tank hit resets the shell to OP's x and z at height 4, not at OP's own height.
                myTransform.position = new Vector3(OP.position.x, 4, OP.position.z);
                myGameObject.SetActive(false);  
                              
            }
        }  
        if (X.gameObject.name == "Collider" && !X.gameObject.GetComponent<OilController>().isDead)
        {
            X.gameObject.collider.enabled = false;
            X.gameObject.GetComponent<OilController>().Dead();
            Danzhuo.position = new Vector3(myTransform.position.x, myTransform.position.y + 7, myTransform.position.z);
            DanzhuoSprite.DoAnim(0);
        }    

        // Unlike the player shell, walls here have no jidiPoor case. Icy and car targets die
        // outright, and the rest lose 30 HP.
        if (X.gameObject.name == "Wall")
        {
            if (X.gameObject.tag == "icy" && !X.gameObject.GetComponent<icyBuilding>().isDead)
            {
                X.gameObject.GetComponent<icyBuilding>().Dead();
            }

            if (X.gameObject.tag == "car" && !X.gameObject.GetComponent<CarController>().isDead)
            {
                X.gameObject.GetComponent<CarController>().Dead();
            }

            if (X.gameObject.tag == "duqi")
            {
                X.gameObject.GetComponent<DuqiController>().HP -= 30;
                if (X.gameObject.GetComponent<DuqiController>().HP < 1 && !X.gameObject.GetComponent<DuqiController>().isDead)
                {
                    X.gameObject.GetComponent<DuqiController>().Dead();
                }
            }

            if (X.gameObject.tag == "ranliao")
            {
                X.gameObject.GetComponent<RanliaoController>().HP -= 30;
                if (X.gameObject.GetComponent<RanliaoController>().HP < 1 && !X.gameObject.GetComponent<RanliaoController>().isDead)
                {
                    X.gameObject.GetComponent<RanliaoController>().Dead();
                }
            }

            if (X.gameObject.tag == "poor")
            {
                X.gameObject.GetComponent<poorBuilding>().HP -= 30;
                if (X.gameObject.GetComponent<poorBuilding>().HP < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
                {
                    X.gameObject.GetComponent<poorBuilding>().Dead();
                }
            }
            Danzhuo.position = new Vector3(myTransform.position.x, 4, myTransform.position.z);
            DanzhuoSprite.DoAnim(0);
        }


    }


	/// <summary>
	/// Ends only if the shell stays active for 100 s, since deactivation stops the coroutine. It
	/// then resets the shell to OP and clears the bounce count.
	/// </summary>
	IEnumerator Disappear () {
		yield return new WaitForSeconds (100);
		myTransform.position=OP.position;
		myGameObject.SetActive(false);
		reflectNum=0;
    }

    // A shell hidden before its timeout loses that timeout, so its next activation starts one.
    void OnDisable()
    {
        disappearControl = false;
    }
}
