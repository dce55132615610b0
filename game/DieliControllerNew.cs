/*
 * A mine carrier that rolls out from a launch point and blows up once it strays too far from the
 * tank. DileiFire activates it at BP with speed 8, and Update moves it forward. When it leaves the
 * box around TC, Update stops it and sets isDilei, which the next Update turns into the Fire
 * coroutine. Fire plays the blast and parks the carrier at OP. isBringIn is true only from that
 * stop until it is back at OP.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DieliControllerNew : MonoBehaviour {
    public float speed = 5;
    public GameObject soundExp;

    private GameObject myGameObject;
    private Transform myTransform;//地雷
    public Transform OP;
    private Transform BP;
    public Transform Danzhuo;
    public PackedSprite DanzhuoSprite;
    public PackedSprite ExpDiren;//敌人爆炸特效
    public float Dama;
    public float DamaRate;
    public TankCollider TC;
    public bool isBringIn;
    private Vector3 originPos;
    public bool isDilei;
    private static Dictionary<string, int> df;

    void Start() {
        // Overrides the inspector value of 5.
        speed = 8;
    }

    void Awake() {
        // The object name picks the launch point: 1 uses BP1, 2 uses BP3 and 3 uses BP5. Any other
        // name leaves BP null, so DileiFire needs one of these names.
        switch (gameObject.name) {
            case "1":
                BP = GameObject.Find("BP1").GetComponent<Transform>();
                break;
            case "2":
                BP = GameObject.Find("BP3").GetComponent<Transform>();
                break;
            case "3":
                BP = GameObject.Find("BP5").GetComponent<Transform>();
                break;
        }

        myGameObject = this.gameObject;
        myTransform = this.gameObject.transform;
        // Starts hidden until DileiFire turns it on.
        myGameObject.SetActive(false);

    }

    void Update() {
        if (PauseGameController.GetInstance().GetIsPaused()) {
            return;
        }
        if (isDilei) {//每间隔一定时间
            StartCoroutine(Fire());
            isDilei = false;
        }

        myTransform.Translate(Vector3.forward * speed * Time.deltaTime);//地雷飞向敌人

        // && binds before ||, so it stops when z differs from TC by more than 5 or x by more than
        // 4, in both cases only while still moving and not already exploding.
        if (Mathf.Abs(myTransform.position.z - TC.transform.position.z) > 5 && speed != 0 && !isDilei ||
            Mathf.Abs(myTransform.position.x - TC.transform.position.x) > 4 && speed != 0 && !isDilei) {//如果地雷跟小车的x轴或者z轴的距离相差太大
            speed = 0;//速度设为0
            isDilei = true;
            isBringIn = true;
        }
    }

    public void DileiFire() {
       
        isBringIn = false;//地雷发射出去了
        speed = 8;
        myGameObject.SetActive(true);//地雷开
        myTransform.position = new Vector3(BP.position.x, BP.position.y, BP.position.z);
        myTransform.rotation = new Quaternion(BP.rotation.x, BP.rotation.y, BP.rotation.z,
        BP.rotation.w);//地雷发射
    }

    IEnumerator Fire() {
        yield return new WaitForSeconds(0.01f);
        myTransform.GetChild(0).transform.gameObject.SetActive(false);//隐藏到地雷车上的球体
        // The blast effect is placed 6 units above the carrier.
        ExpDiren.transform.position = new Vector3(myTransform.transform.position.x, myTransform.transform.position.y + 6, myTransform.transform.position.z);
        ExpDiren.DoAnim(0);
        if (PlayerMove.SoundIndex == 0) {
            soundExp.audio.Play();
        }

        yield return new WaitForSeconds(0.8f);//敌人爆炸0.8秒后
        // After the 0.8 second blast it waits at OP with speed 0 until DileiFire sends it again.
        myTransform.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);
        myTransform.GetChild(0).transform.gameObject.SetActive(true);//重新启用地雷车上的球体
        isBringIn = false;//地雷回来了

    }
}
