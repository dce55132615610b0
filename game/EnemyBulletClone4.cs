/*
 * A bounce gun. Frame time adds up only while the enemy is alive and within 15 units of the
 * player. After more than one second, Sheji fires the next of six pooled bullets from 0.2 below BP
 * with BP's rotation.
 */
using UnityEngine;

public class EnemyBulletClone4 : MonoBehaviour {

    public PackedSprite zuobiao;

    public NavMesh Nav;
    public double Timer;   //敌人计时器

    public bool isReload;//是否装填完毕，不是
    public Transform TrueBullet;//当前子弹
    public Transform[] BounceGunBullet;//子弹组
    public int MG_Bullet;//MachineGunBullet的索引
    public Transform[] allBP;//四个位置的发射点
    public Transform BP;//发射点

    public PlayerMove x;
    private int SoundIndex;
    public GameObject soundBounceGun;

    private float ReloadTime;

    void Start() {
        BP = allBP[0];//加载第一个位置的发射点
        isReload = false;
        Timer = 0;
        MG_Bullet = 0;//MachineGunBullet默认索引值为0
        TrueBullet = BounceGunBullet[0];
        ReloadTime = 1.0f;
    }

    void Update() {
        
        if (PauseGameController.GetInstance().GetIsPaused()) {
            // Timer 1 equals ReloadTime and the check is strictly greater, so after a pause it
            // fires as soon as any more in-range time is added.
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
        TrueBullet = BounceGunBullet[MG_Bullet];//将设置当前子弹为Bullet组句索引值为MG_Bullet的子弹 
        if (PlayerMove.SoundIndex == 0) {
            soundBounceGun.audio.Play();
        }
        TrueBullet.position = new Vector3(BP.position.x, BP.position.y - 0.2f, BP.position.z);
        TrueBullet.gameObject.SetActive(true);
        TrueBullet.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z, BP.rotation.w);
        MG_Bullet++;
        // The index cycles 0 to 5, so BounceGunBullet needs six entries.
        if (MG_Bullet > 5) {
            MG_Bullet = 0;
        }
    }
}
