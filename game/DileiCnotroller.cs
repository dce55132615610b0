/*
 * A mine body that arms itself when an enemy touches it: i goes from 0 to 1, and DileiRange reads
 * it and resets it. Chusheng plays sprite animation 0, then animation 1 half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DileiCnotroller : MonoBehaviour {
	public int i;
    public PackedSprite DileiSprite;

    void Start ()
	{
		i = 0;
	}
	
    public void Chusheng()
	{
        DileiSprite.DoAnim(0);
		StartCoroutine(Wink());

	}

    IEnumerator Wink()
	{
		yield return new WaitForSeconds(0.5f);
        DileiSprite.DoAnim(1);
	}

	void OnTriggerEnter(Collider X){
		if (X.gameObject.name == "Enemy") {
			i = 1;
		}
	}
}
