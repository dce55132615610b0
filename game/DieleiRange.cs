/*
 * A damage zone that hurts what touches it. OnTriggerEnter deals one hit per entry to walls with
 * destructible parts, enemies, boxes and oil barrels. For objects named Enemy, OnTriggerStay plays
 * the sound once and gives a boss one extra hit; the stay flag limits this to once until the next
 * enter or exit clears it. Damage is subtracted from each target's public HP, and the target's own
 * Dead is called when HP falls below 1. On stored level 18 a boss is never killed here.
 */
using UnityEngine;

public class DieleiRange : MonoBehaviour {
    private int SoundIndex;
    public GameObject soundExp;
    /// <summary>
    /// True after the one stay hit; every enter and exit resets it, so each entry gets at most one
    /// stay hit.
    /// </summary>
    public bool stay;
    private float MaxHp;

	void Start () {
        SoundIndex = PlayerPrefs.GetInt("SoundIndex");
        // On stored level 5 a boss loses MaxHp/30 per stay hit, about 6666.7.
        MaxHp = 200000f;
	}

	void Update () {
	
	}

    void OnTriggerStay(Collider X) {
       
        if (X.gameObject.name == "Enemy") {

            // Non-boss enemies only get the sound here; their damage is dealt on enter.
            if (!stay) {//只运行一次

                if (PlayerMove.SoundIndex == 0) {
                    soundExp.audio.Play();
                }

                if (X.gameObject.tag == "boss") {//如果是关卡6的Boss，则扣Boss的血

                    // On other levels a stay hit costs the boss 100.
                    if (PlayerPrefs.GetInt("LI") == 5) {
                        X.gameObject.GetComponent<Boss1Controller>().HP -= MaxHp / 30f;
                    }else{
                        X.gameObject.GetComponent<Boss1Controller>().HP -= 100;
                    }
                    Debug.Log("BossHP" + X.gameObject.GetComponent<Boss1Controller>().HP);
                    //扣Boss的血
                    if (X.gameObject.GetComponent<Boss1Controller>().HP < 1 && PlayerPrefs.GetInt("LI") != 18) {//最后一关不消灭boss
                        X.gameObject.GetComponent<Boss1Controller>().Dead();//如果Boss的血小于1，则销毁
                    }
                }

                stay = true;
            }
        }
    }

    void OnTriggerExit(Collider X) {//停留在触发区外
        stay = false;
        if (X.gameObject.name == "Enemy" && stay) {
            stay = false;
        }
    }

    void OnTriggerEnter(Collider X) {
        // Clearing stay here lets the next OnTriggerStay deal its hit to an enemy that has just
        // entered.
        stay = false;
        // Wall parts are told apart by tag: icy and car parts die at once, and the others lose 16
        // HP per entry.
        if (X.gameObject.name == "Wall") {//在墙体里
            if (X.gameObject.tag == "icy" && !X.gameObject.GetComponent<icyBuilding>().isDead) {//消灭卧底建筑物
                X.gameObject.GetComponent<icyBuilding>().Dead();
            }
            if (X.gameObject.tag == "car" && !X.gameObject.GetComponent<CarController>().isDead) {//消灭卧底小汽车
                X.gameObject.GetComponent<CarController>().Dead();
            }
            if (X.gameObject.tag == "duqi") {//关卡2的毒气
                X.gameObject.GetComponent<DuqiController>().HP -= 16;
                // A gas can starts at 100 HP, so it dies on the seventh hit: 100 - 6×16 = 4, then
                // -12.
                if (X.gameObject.GetComponent<DuqiController>().HP < 1 && !X.gameObject.GetComponent<DuqiController>().isDead) {
                    X.gameObject.GetComponent<DuqiController>().Dead();
                }
            }
            if (X.gameObject.tag == "ranliao") {//攻击关卡13的红渣,并减血
                X.gameObject.GetComponent<RanliaoController>().HP -= 16;
                if (X.gameObject.GetComponent<RanliaoController>().HP < 1 && !X.gameObject.GetComponent<RanliaoController>().isDead) {
                    X.gameObject.GetComponent<RanliaoController>().Dead();
                }
            }
            if (X.gameObject.tag == "poor") {
                X.gameObject.GetComponent<poorBuilding>().HP -= 16;
                if (X.gameObject.GetComponent<poorBuilding>().HP < 1 && !X.gameObject.GetComponent<poorBuilding>().isDead) {
                    X.gameObject.GetComponent<poorBuilding>().Dead();
                }
            }
        }

       
        if (X.gameObject.name == "Enemy") {//敌人
            if (PlayerMove.SoundIndex == 0) {
                soundExp.audio.Play();
            }

            if (X.gameObject.tag == "boss") { //如果是关卡6的Boss，则扣Boss的血
                // On level 18 a boss loses 100 on entry but is kept alive below; on other levels
                // it loses 16 and can die.
                if (PlayerPrefs.GetInt("LI") == 18) {
                    X.gameObject.GetComponent<Boss1Controller>().HP -= 100;
                }else{
                    X.gameObject.GetComponent<Boss1Controller>().HP -= 16;     //扣Boss的血
                }
                if (X.gameObject.GetComponent<Boss1Controller>().HP < 1 && PlayerPrefs.GetInt("LI") != 18) {//最后一关不消灭boss
                    X.gameObject.GetComponent<Boss1Controller>().Dead();//如果Boss的血小于1，则销毁
                }
            } else{
                // Regular enemies lose 48 per entry and die once their HP drops below 1.
                X.GetComponent<NavMesh>().HP -= 48;  //其他小兵则扣血
                if (X.GetComponent<NavMesh>().HP < 1) {//如果敌人血量少于1
                    X.gameObject.GetComponent<NavMesh>().Dead();//销毁敌人
                }
            }
        }

        // Boxes are matched by tag whatever their name, and isDead stops hits on a box that has
        // already died.
        if (X.gameObject.tag == "box" && !X.gameObject.GetComponent<BoxController>().isDead) {//炸药箱
            X.gameObject.GetComponent<BoxController>().HP -= 16;
            if (X.gameObject.GetComponent<BoxController>().HP <1 && !X.gameObject.GetComponent<BoxController>().isDead) {
                X.gameObject.GetComponent<BoxController>().Dead();
            }
        }
        // Any object named Collider is treated as an oil barrel and must carry an OilController.
        if (X.gameObject.name == "Collider" && !X.gameObject.GetComponent<OilController>().isDead) {//油桶
            X.gameObject.GetComponent<OilController>().Dead();
        }

    }
} 
