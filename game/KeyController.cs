/*
 * Counts key-tagged triggers; every key clears the boss's IsTurn, and from the second key on the
 * flight restarts with plane 1.
 */
using UnityEngine;

public class KeyController : MonoBehaviour {
	public Boss1Controller Boss2;
	public int n;
	// Use this for initialization
	void Start () {
		n=0;
	}
	
	void OnTriggerEnter(Collider X){
		if(X.gameObject.tag=="key"){
			n++;
			Boss2.IsTurn=false;
			if(n>1){
				Boss2.TrueFeiji=Boss2.Feiji1T;
				Boss2.FeijiNo=1;
				StartCoroutine(Boss2.Feiji1Qifei());
			}
		}
	}
}
