/*
 * Drives an enemy canister shell that flies straight and stops at the first wall or tank it
 * touches. Awake hides it. CanisterFire activates it and copies BP's position and rotation, after
 * which Update moves it 15 units per second. OnTriggerEnter shows the explosion, applies Dama to
 * poor buildings or the player's tank, and returns the shell to OP hidden.
 */
using UnityEngine;

public class CanisterBulletNew : MonoBehaviour {

    public EnemyConLevel EnemyCtrl;
    public PlayerMove MainCode;
    public PackedSprite Blood;
    public GameObject soundBloodWarning;
	GameObject myGameObject;
	Transform myTransform;
    public Transform OP;
    public Transform BP;
    public Transform Danzhuo;
    public PackedSprite DanzhuoSprite;
    public float Dama;
    public float DamaRate;
    public TankCollider TC; 
	// Use this for initialization
	void Start () {
        Dama = EnemyCtrl.Emy2.Dama;
        DamaRate = PlayerPrefs.GetFloat("Dama");
        if (Dama == 0f)
        {
            // A missing or zero damage value falls back to 74.
            Dama = 74f;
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
    }
	
	// Update is called once per frame
	void Update () {
        if (PauseGameController.GetInstance().GetIsPaused())
        {
            return;
        }
		myTransform.Translate(Vector3.forward * 15 * Time.deltaTime);
	
	}

    void OnTriggerEnter(Collider X)
    {
        if (X.gameObject.name=="Wall")
        {
            Danzhuo.position = new Vector3(myTransform.position.x, 4, myTransform.position.z);
            DanzhuoSprite.DoAnim(0);
            if (X.gameObject.tag == "poor")
            {
                // Only walls tagged poor take damage, but every wall ends the shell's flight.
                X.gameObject.GetComponent<poorBuilding>().HP -= Dama;
                if (X.gameObject.GetComponent<poorBuilding>().HP < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
                {
                    X.gameObject.GetComponent<poorBuilding>().Dead();
                }
            }
            myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
            myGameObject.SetActive(false);
        }
        if (X.gameObject.name =="Tank")
        {
            Danzhuo.position = new Vector3(myTransform.position.x, 4, myTransform.position.z);
            DanzhuoSprite.DoAnim(0);
            // Same rule as the bouncing enemy shell: damage applies only while HP exceeds 1 and
            // isHudun is false. The warning comes below 30% of HPupbound, and death below 1.
            if (MainCode.myc.HP > 1f&&!MainCode.isHudun)
            {           
                MainCode.myc.HP -= Dama;
                if (MainCode.myc.HP < MainCode.HPupbound * 0.3f)
                {
                    if (PlayerMove.SoundIndex == 0)
                    {
                        soundBloodWarning.audio.Play();
                    }
                    Blood.PlayAnim(0);
                }
                MainCode.HPrefresh();
                if (MainCode.myc.HP < 1f)
                {
                    MainCode.HP.DoAnim(1);
                    MainCode.myc.HP = 0f;
                    MainCode.PlayerDead();
                }          
            }
            // After a tank hit the shell always resets to OP at height 4 and hides, even when no
            // damage was dealt.
            myTransform.position = new Vector3(OP.position.x, 4, OP.position.z);
            myGameObject.SetActive(false);   
        }

    }

    public  void CanisterFire()
    {
        // Activating first lets Update run on the next unpaused frame. On the first shot Start,
        // which sets Dama, runs before that first Update.
        myGameObject.SetActive(true);
        myTransform.position = new Vector3(BP.position.x, BP.position.y, BP.position.z);
        myTransform.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z, BP.rotation.w);
    }
}
