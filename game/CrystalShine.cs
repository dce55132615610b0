/*
 * Update turns the isShine and isEat flags into one-time actions. isShine enables the parent's
 * Animation and plays sprite animation 0 after 1.5 s. isEat stops the sprite animation.
 */
using UnityEngine;
using System.Collections;

public class CrystalShine : MonoBehaviour {
	public bool isShine;
	public bool isEat;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isShine){
			isShine=false;
			StartCoroutine(Shine());
		}
		if(isEat){
			isEat=false;
			this.GetComponent<PackedSprite>().StopAnim();
		}
	}
	
	IEnumerator Shine(){
		transform.parent.GetComponent<Animation>().enabled=true;
		yield return new WaitForSeconds(1.5f);
		this.GetComponent<PackedSprite>().PlayAnim(0);
	}
}
