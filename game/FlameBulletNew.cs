/*
 * An enemy flame jet that, while overlapping things, destroys or wears down scenery, burns oil and
 * damages the player's tank in capped bursts. Damage per hit comes from the enemy settings read in
 * Start, and a 30-second countdown limits the tank to four hits.
 */
using UnityEngine;
using System.Collections;

public class FlameBulletNew : MonoBehaviour {
	private int count;
	public PlayerMove MainCode;
	public PackedSprite Blood;
	public GameObject soundBloodWarning;
	public EnemyConLevel EnemyCtrl;
	public PlayerMove x;
	
	public Transform FlameStartPos;
	public bool isBurn;
	private GameObject myGameObject;
	private float Dama;
	private float DamaRate;
	private bool isDaojishi;
	/// <summary>
	/// Start runs only when the object is first activated, since Awake hides it; a zero Dama from
	/// the settings falls back to 952 and a zero rate to 1.
	/// </summary>
	void Start () {
		isBurn=false;
		Dama=EnemyCtrl.Emy1.Dama;
		DamaRate=PlayerPrefs.GetFloat("Dama");
		if(Dama==0){
			Dama=952;
		}
		if(DamaRate==0){
			DamaRate=1;
		}
	}
	
	void Awake () {
		myGameObject=this.gameObject;
		myGameObject.SetActive(false);
	}
	void OnTriggerExit(Collider X){
		if(X.gameObject.name=="Tank"){
			isBurn=false;
			count=0;
		}
	}
	void OnTriggerEnter(Collider X){
		// Entering or leaving the tank resets the hit count, so each new contact can deal up to
		// four more hits.
		if(X.gameObject.name=="Tank"){
			isBurn=false;
			count=0;
		}
	}
	void OnTriggerStay(Collider X){
		if(X.gameObject.name=="Wall"){
			if(X.gameObject.tag=="icy" && !X.gameObject.GetComponent<icyBuilding>().isDead){
				X.gameObject.GetComponent<icyBuilding>().Dead();
			}
			if(X.gameObject.tag=="car" && !X.gameObject.GetComponent<CarController>().isDead){
				X.gameObject.GetComponent<CarController>().Dead();
			}
			if(X.gameObject.tag=="duqi"){
				X.gameObject.GetComponent<DuqiController>().HP-=20;
				if(X.gameObject.GetComponent<DuqiController>().HP<1 && !X.gameObject.GetComponent<DuqiController>().isDead){
					X.gameObject.GetComponent<DuqiController>().Dead();
				}
			}
			if(X.gameObject.tag=="ranliao"){
				X.gameObject.GetComponent<RanliaoController>().HP-=10;
				if(X.gameObject.GetComponent<RanliaoController>().HP<1 && !X.gameObject.GetComponent<RanliaoController>().isDead){
					X.gameObject.GetComponent<RanliaoController>().Dead();
				}
			}
			if(X.gameObject.tag=="poor"){
				X.gameObject.GetComponent<poorBuilding>().HP-=100;
				if(X.gameObject.GetComponent<poorBuilding>().HP<1 && !X.gameObject.GetComponent<poorBuilding>().isDead){
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
			if(X.gameObject.tag=="box" &&!X.gameObject.GetComponent<BoxController>().isDead){
				X.gameObject.GetComponent<BoxController>().HP-=100;
				if(X.gameObject.GetComponent<BoxController>().HP<1 && !X.gameObject.GetComponent<BoxController>().isDead){
					X.gameObject.GetComponent<BoxController>().Dead();
				}
			}
		}
		if(X.gameObject.name=="Collider" &&!X.gameObject.GetComponent<OilController>().isDead){
			X.gameObject.GetComponent<OilController>().Dead();
			// Touching oil hides the flame at once, which ends this contact.
			myGameObject.SetActive(false);
		}
		// count caps hits at four; with Dama 952 that is at most 3808 damage before the tank
		// leaves or the countdown clears count.
		if(X.gameObject.name=="Tank" && count<4){
			if(!isDaojishi){
				isDaojishi=true;
				StartCoroutine(Daojishi());
			}
			// Damage is skipped when HP is already 0, or while the shield is up.
			if(MainCode.myc.HP>0 && !MainCode.isHudun){
				MainCode.myc.HP-=Dama;
				count++;
				// Checked after the damage, so the hit that drops HP below 30% of HPupbound plays
				// the warning.
				if(MainCode.myc.HP<MainCode.HPupbound*0.3f){
				if(PlayerMove.SoundIndex==0){
						soundBloodWarning.audio.Play();
						}
					Blood.PlayAnim(0);
				}
				MainCode.HPrefresh();
				if(MainCode.myc.HP<1){
					MainCode.HP.DoAnim(1);
					MainCode.myc.HP=0;
					MainCode.PlayerDead();
				}
			}
		}
	}
	/// <summary>
	/// Only one countdown runs at a time; isDaojishi blocks new ones until this one ends.
	/// </summary>
	IEnumerator Daojishi(){
		yield return new WaitForSeconds(30);
		isDaojishi=false;
		count=0;
	}
}
