/*
 * Repeats a volcano eruption cycle: a 1-second wait, then the animation and a 3.2-second damage
 * window, for a 4.2-second period.
 */
using UnityEngine;
using System.Collections;

public class HuoshanPengShe : MonoBehaviour {
	public PackedSprite Blood;
	public PlayerMove MainCode;
	public PackedSprite HuoshanPengshe;
	public bool isPengshe;
	public bool first;
	public bool isErupt;
	void Start () {
		first=false;
	}
	void Update(){
		if(!first){
			first=true;
			StartCoroutine(PengShe());
		}
	}
	IEnumerator PengShe(){
		yield return new WaitForSeconds(1);
		HuoshanPengshe.PlayAnim(0);
		isPengshe=true;
		yield return new WaitForSeconds(1.6f*2);
		isPengshe=false;
		first=false;
	}
	void Dead(){
	}
	void OnTriggerStay(Collider X){
		// isErupt is set after the first hit and not cleared here, so the tank loses 10 HP only
		// once.
		if(isPengshe && X.gameObject.name=="Tank" && !isErupt && MainCode.myc.HP>0 && !MainCode.isHudun){
			if(MainCode.myc.HP<MainCode.HPupbound*0.3f){
				Blood.PlayAnim(0);
			}
			MainCode.myc.HP-=10;
			isErupt=true;
			if(MainCode.myc.HP<1){
    			MainCode.HP.DoAnim(1);
				MainCode.myc.HP=0;
			}
			MainCode.HPrefresh();
		}
	}
}
