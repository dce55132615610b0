/*
 * The cannon of one enemy, with the same timing as the machine gun. Frame time adds up only while
 * the enemy is alive and within 15 units. Each time the total passes ReloadTime (0.7 s), Sheji
 * fires the next of three pooled shells, placed 1 unit above BP with BP's rotation.
 */
using UnityEngine;

public class EnemyBulletClone2 : MonoBehaviour {

    public PackedSprite zuobiao;

    public NavMesh Nav;
    public double Timer;   

    public bool isReload;
    public Transform TrueBullet;//当前子弹
    public Transform[] CannonBullet;//子弹组
    public int MG_Bullet;//MachineGunBullet的索引
    public Transform[] allBP;//四个位置的发射点
    public Transform BP;//发射点

    public PlayerMove x;
    private int SoundIndex;
    public GameObject soundMachinegun;
    public GameObject soundCannon;
    public GameObject soundCannister;

    private float ReloadTime;

   
    void Start()
    {
        BP = allBP[0];//加载第一个位置的发射点
        isReload = false;
        Timer = 0;
        MG_Bullet = 0;//MachineGunBullet默认索引值为0
        TrueBullet = CannonBullet[0];
        ReloadTime = 0.7f;
        SoundIndex = PlayerPrefs.GetInt("SoundIndex");
    }

    void Update () {
        
        if (PauseGameController.GetInstance().GetIsPaused()) {
            // Timer 1 is above 0.7, so the first unpaused frame fires once.
            Timer = 1;
            return;
        }
        if (Nav.Dis < 15f && Nav.isDead != true)//敌人与玩家的距离少于15
        {           
            Timer += Time.deltaTime;   
        }
        if (Timer > ReloadTime)//敌人计时要大于装填时间
        {      
            Timer = 0;//敌人计时重置为0           
            Sheji();         
        }
    }

    void Sheji() {
      
        isReload = false;
        TrueBullet = CannonBullet[MG_Bullet];//将设置当前子弹为Bullet组句索引值为MG_Bullet的子弹
        if (PlayerMove.SoundIndex == 0) {
            // Stops the machine gun sound before playing the cannon sound, and both happen only
            // when PlayerMove.SoundIndex is 0.
            soundMachinegun.audio.Stop();
            soundCannon.audio.Play();
        }
        TrueBullet.position = new Vector3(BP.position.x, BP.position.y + 1.0f, BP.position.z);
        TrueBullet.gameObject.SetActive(true);
        TrueBullet.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z, BP.rotation.w);

        MG_Bullet++;
        // The index runs 0, 1, 2, so CannonBullet needs three entries.
        if (MG_Bullet > 2) {
            MG_Bullet = 0;
        }
    }
}
