/*
 * Drives a player shell that flies flat, ricochets off walls, enemies and oil targets, and deals
 * damage on contact. Start hides the shell, finds the explosion sprite and the tank by path, and
 * reads damage values from PlayerPrefs. Once the shell is activated, Update moves it and arms a
 * 100 s timeout. OnCollisionEnter reflects its heading, counts bounces, then runs separate checks
 * by object name and tag, each of which can show the shared Danzhuo explosion. The shell returns
 * to the root's position and hides after its fourth bounce or when the timeout ends.
 */
using UnityEngine;
using System.Collections;

public class BounceBullet : MonoBehaviour {
	bool disappearControl;
	GameObject myGameObject;
	Transform myTransform;
	int reflectNum;
    Transform OP;
    Transform EP;
    [HideInInspector]
	public Vector3 newDir;
    [HideInInspector]
	public Vector3 curDir;
	public ContactPoint contact;
    Transform Danzhuo;
    PackedSprite DanzhuoSprite;
    Transform tempRotation;
    [HideInInspector]
    public float Dama;
    [HideInInspector]
    public float DamaRate;
    TankCollider TC;
    int LevelIndex;
    public Transform Danzhuofeiji;
    public PackedSprite DanzhuofeijiSprite;
	// Use this for initialization
	void Start () {
        myGameObject = gameObject;
		myTransform = gameObject.transform;
        myGameObject.SetActive(false);
        reflectNum = 0;
        // The parent acts as a level reference. Its euler angles are zeroed here, and its rotation
        // x and z parts are copied into each bounce so the shell turns only about y.
        tempRotation = gameObject.transform.parent;
        tempRotation.eulerAngles = new Vector3(0,0,0);

        EP=GameObject.Find("Tank/EP").GetComponent<Transform>();
        Danzhuo = GameObject.Find("Zhuoda5").GetComponent<Transform>();
        DanzhuoSprite = GameObject.Find("Zhuoda5/zhuodan").GetComponent<PackedSprite>();

        TC = GameObject.Find("MainCharacter/Tank").GetComponent<TankCollider>();

        OP = gameObject.transform.root;
        // PlayerPrefs.GetFloat returns 0 for a missing key, so the zero checks below give a shell
        // with no stored values 1235 damage and a rate of 1.
        LevelIndex = PlayerPrefs.GetInt("LI");
        Dama = PlayerPrefs.GetFloat("Dama_bounce");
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
	
	void Awake () {

    
	
	}
    void Update()
    {
        if (PauseGameController.GetInstance().GetIsPaused())
        {
            return;
        }



        // disappearControl is cleared when the shell is hidden, so each activation starts one 100 s
        // timeout.
        if (!disappearControl && myGameObject.activeSelf)
        {
            disappearControl = true;
            StartCoroutine(Disappear());
        }
        // Moves 10 units per second along the shell's own forward axis, then pins the height at 1
        // so bounces never lift or sink it.
        myTransform.Translate(Vector3.forward * 10 * Time.deltaTime);
        myTransform.position = new Vector3(myTransform.position.x,1,myTransform.position.z);
    }
    void OnCollisionEnter(Collision X)
    {
        // Only in level 22 do objects tagged feiji take 30 HP per hit. Dead is called once HP
        // drops below 1, and only if the object is not already dead.
        if (X.gameObject.tag == "feiji" && LevelIndex == 22)
        {
            Danzhuofeiji.position = new Vector3(X.transform.position.x, X.transform.position.y, X.transform.position.z);
            DanzhuofeijiSprite.DoAnim(0);
            X.gameObject.GetComponent<FeijiController1>().HP -= 30;
            if (X.gameObject.GetComponent<FeijiController1>().HP < 1 && !X.gameObject.GetComponent<FeijiController1>().isDead)
            {
                X.gameObject.GetComponent<FeijiController1>().Dead();
            }
        }

        if (X.gameObject.name == "Wall" || X.gameObject.name == "Enemy" || X.gameObject.name == "Collider")
        {
   
            // Only the first contact point is used, and the forward direction is mirrored about
            // its normal. For example, heading (1,0,1) into a wall with normal (-1,0,0) comes out
            // as (-1,0,1).
            contact = X.contacts[0];  
			curDir = myTransform.TransformDirection(Vector3.forward);
			newDir = Vector3.Reflect(curDir,contact.normal); 
			myTransform.rotation = Quaternion.FromToRotation(Vector3.forward,newDir);
            // Replacing x and z with the zeroed parent's values leaves only the yaw part of the
            // new rotation.
            myTransform.rotation = new Quaternion(tempRotation.rotation.x, myTransform.rotation.y, tempRotation.rotation.z, myTransform.rotation.w);
            
            reflectNum++;
            // The count passes 3 on the fourth bounce, which sends the shell back to OP and hides
            // it. The damage checks below still run for this same collision.
            if (reflectNum > 3)
            {
                myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
                myGameObject.SetActive(false);
                reflectNum = 0;
            }
            
        }
        // Any object named Collider must carry an OilController. The hit disables its collider so
        // it takes no further hits, kills it, and shows the explosion at height 4.
        if (X.gameObject.name == "Collider" && !X.gameObject.GetComponent<OilController>().isDead)
        {
            X.gameObject.collider.enabled = false;
            X.gameObject.GetComponent<OilController>().Dead();
            Danzhuo.position=new Vector3(myTransform.position.x,4,myTransform.position.z);
            DanzhuoSprite.DoAnim(0);
        }          
        if (X.gameObject.name == "Enemy")
        {     
			Danzhuo.position = new Vector3(myTransform.position.x,4,myTransform.position.z);
			DanzhuoSprite.DoAnim(0);
            // Boss damage is Dama × DamaRate × MultiDama, e.g. 1235 × 1 × 2 = 2470. In levels 5
            // and 18, tagged bosses take no damage from this shell.
            if (X.gameObject.tag == "boss"&&(LevelIndex != 5)&&(LevelIndex != 18))
            {
                X.gameObject.GetComponent<Boss1Controller>().HP -= Dama*DamaRate*TC.MultiDama;
                if (X.gameObject.GetComponent<Boss1Controller>().HP<1)
                {
                    X.gameObject.GetComponent<Boss1Controller>().Dead();
                }
    
            }
   
            else if (X.gameObject.tag != "boss")
            {
                // Non-boss enemies keep their HP on a NavMesh component and take the same Dama ×
                // DamaRate × MultiDama as bosses.
                X.gameObject.GetComponent<NavMesh>().HP -= Dama*DamaRate * TC.MultiDama;
                if (X.gameObject.GetComponent<NavMesh>().HP < 1)
                {
                    X.gameObject.GetComponent<NavMesh>().Dead();
                }
            }
            
        }
        if (X.gameObject.name == "Wall")
        {
            // Icy buildings and cars die on the first hit. The tagged types below lose 30 HP per
            // hit and die once HP falls below 1.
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

            if (X.gameObject.tag == "jidiPoor")
            {
                X.gameObject.GetComponent<BinggongchangDead>().HP -= 30;
                if (X.gameObject.GetComponent<BinggongchangDead>().HP < 1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead)
                {
                    X.gameObject.GetComponent<BinggongchangDead>().Dead();
                }
            }
            // Every wall hit shows the explosion at the shell's position, whether or not the tag
            // matched a target.
            Danzhuo.position = new Vector3(myTransform.position.x, 4, myTransform.position.z);
            DanzhuoSprite.DoAnim(0);
        }
        









    }


	/// <summary>
	/// Unity stops a coroutine when its object is deactivated, so this completes only if the shell
	/// stays active for the full 100 s. It then returns the shell to OP and clears the bounce
	/// count.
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
