/*
 * The blast radius of a placed mine. While an enemy stays inside and the mine body has set DC.i to
 * 1, it plays the explosion at the mine and deals 50 damage. It then clears DC.i, moves the mine
 * back to OP and hides DileiG, so one contact causes one blast.
 */
using UnityEngine;
public class DileiRange : MonoBehaviour {
    public Transform DileiT;
    public GameObject DileiG;
    public Transform OP;
    public DileiCnotroller DC;
    public PackedSprite Exp;
    public Transform ExpT;
    public GameObject soundExp;
    public int SoundIndex;
    void Start()
    {
        SoundIndex = PlayerPrefs.GetInt("SoundIndex");
    }
   
    private void OnTriggerStay(Collider X) {
        if (X.gameObject.name == "Enemy" && DC.i == 1) {
            ExpT.position = new Vector3(DileiT.position.x, DileiT.position.y, DileiT.position.z);//爆炸特效出来
            if (PlayerMove.SoundIndex == 0) {
                soundExp.audio.Play();
            }
            Exp.DoAnim(0);

            X.GetComponent<NavMesh>().HP -= 50;//如果地雷触发范围接触到敌人，则伤害敌人
            if (X.GetComponent<NavMesh>().HP <1) //如果敌人的血少于1，则消灭敌人
            {
                X.gameObject.GetComponent<NavMesh>().Dead();
            }
            DC.i=0;
            DileiT.position = new Vector3(OP.position.x, OP.position.y, OP.position.z);//触发地雷回归原位
            DileiG.SetActive(false);
        }
    }
}
