/*
 * The machine gun of one enemy. Update adds frame time only while the enemy is alive and within 15
 * units of the player. Each time the total passes 0.12 seconds, Sheji takes the next of six pooled
 * bullets, places it 0.2 below BP with BP's rotation and activates it.
 */
using UnityEngine;

public class EnemyBulletClone : MonoBehaviour {

    public PackedSprite zuobiao;

    public NavMesh Nav;
    public double Timer;   

    public bool isReload;
    public Transform TrueBullet;//当前子弹
    public Transform[] MachineGunBullet;//子弹组
    public int MG_Bullet;//MachineGunBullet的索引
    public Transform[] allBP;//四个位置的发射点
    public Transform BP;//发射点

    public PlayerMove x;
    private int SoundIndex;
    public GameObject soundMachinegun;
    public GameObject soundCannon;
    public GameObject soundCannister;

   
    void Start()
    {
        BP = allBP[0];//加载第一个位置的发射点
        isReload = false;
        Timer = 0;
        MG_Bullet = 0;//MachineGunBullet默认索引值为0
        TrueBullet = MachineGunBullet[0];
    }

    void Update () {
        
        if (PauseGameController.GetInstance().GetIsPaused()) {
            soundMachinegun.audio.Stop();
            // Pausing also stops the gun sound. Timer 1 is above 0.12, so the first unpaused frame
            // fires at once, even out of range.
            Timer = 1;
            return;
        }
        if (Nav.Dis < 15f && Nav.isDead != true)//敌人与玩家的距离少于15
        {           
            Timer += Time.deltaTime;   
        }
        // This gives about eight shots a second while in range.
        if (Timer > 0.12f)//敌人计时要大于0.12秒
        {      
            Timer = 0;//敌人计时重置为0           
            Sheji();         
        }
    }

    void Sheji() {
        if (PlayerMove.SoundIndex == 0) {
            soundMachinegun.audio.Play();
        }
        isReload = false;                       
        TrueBullet = MachineGunBullet[MG_Bullet];//将设置当前子弹为Bullet组句索引值为MG_Bullet的子弹                             
        TrueBullet.position = new Vector3(BP.position.x, BP.position.y - 0.2f, BP.position.z);
        TrueBullet.gameObject.SetActive(true);
        TrueBullet.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z, BP.rotation.w);

        MG_Bullet++;
        // The index cycles 0 to 5, so MachineGunBullet needs at least six entries and the seventh
        // shot reuses the first bullet.
        if (MG_Bullet > 5) {
            MG_Bullet = 0;
        }
    }
}
