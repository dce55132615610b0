/*
 * A canister gun. For every 0.5 seconds the enemy spends alive and within 15 units, Sheji places
 * the single BP3 shell 0.2 below BP with BP's rotation. It then calls CanisterFire on five
 * CanisterBullet pellets, so each shot is a five-pellet burst. MG_Bullet is never advanced here.
 */
using UnityEngine;

public class EnemyBulletClone3 : MonoBehaviour {

    public PackedSprite zuobiao;

    public NavMesh Nav;
    public double Timer;

    public bool isReload;
    public Transform TrueBullet;//当前子弹
    public Transform BP3;//本组子弹
    public Transform[] CanisterBullet;//子弹组
    public int MG_Bullet;//MachineGunBullet的索引
    public Transform[] allBP;//四个位置的发射点
    public Transform BP;//发射点

    public PlayerMove x;
    private int SoundIndex;
    public GameObject soundCannister;

    private float ReloadTime;

    void Start() {
        BP = allBP[0];//加载第一个位置的发射点
        isReload = false;
        Timer = 0;
        MG_Bullet = 0;//MachineGunBullet默认索引值为0
        ReloadTime = 0.5f;
    }

    void Update() {
        if (PauseGameController.GetInstance().GetIsPaused()) {
            // Timer 1 is above 0.5, so a shot goes off on the first unpaused frame.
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
        TrueBullet = BP3;
        if (PlayerMove.SoundIndex == 0) {
            soundCannister.audio.Play();
        }
        TrueBullet.position = new Vector3(BP.position.x, BP.position.y - 0.2f, BP.position.z);
        TrueBullet.gameObject.SetActive(true);
        TrueBullet.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z, BP.rotation.w);
            // CanisterBullet needs at least five entries, each with a CanisterBulletNew, and all
            // five fire in this order after BP3 is placed.
            CanisterBullet[0].GetComponent<CanisterBulletNew>().CanisterFire();                                    
        CanisterBullet[1].GetComponent<CanisterBulletNew>().CanisterFire();
        CanisterBullet[2].GetComponent<CanisterBulletNew>().CanisterFire();
        CanisterBullet[3].GetComponent<CanisterBulletNew>().CanisterFire();
        CanisterBullet[4].GetComponent<CanisterBulletNew>().CanisterFire();
        
    }
}
