/*
 * A gas can that DieleiRange damages. When its HP falls below 1, Dead swaps the can for its wreck
 * and plays the explosions, then the gas clouds spread at 1, 3 and 5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DuqiController : MonoBehaviour {
    public PackedSprite Exp1;
    public PackedSprite Exp2;
    public PackedSprite Gas1;
    public PackedSprite Gas2;
    public PackedSprite Gas3;
    public PackedSprite Can;//毒气桶
    public PackedSprite Canhai;//毒气桶的扑煞
    public bool isDead;//毒气桶是否被击毁
    public int HP;//毒气桶的血

	void Start () {
        isDead = false;
        HP= 100;
        // The wreck sprite stays hidden until Dead shows it.
        Canhai.Hide(true);
     
	}
	void Update () {
	
	}

    public void Dead()//死亡时毒气扩散
    {
        // isDead is set first so the callers' isDead checks skip a can that is already dead.
        isDead = true;
        Canhai.Hide(false);
        Can.Hide(true);
        Exp1.DoAnim(0);
        Exp2.DoAnim(0);
        StartCoroutine(GasExpand());
    }
    IEnumerator GasExpand()//毒气扩散过程动画
    {
        yield return new WaitForSeconds(1.0f);
        Gas1.DoAnim(0);

        yield return new WaitForSeconds(2.0f);
        Gas2.DoAnim(0);

        yield return new WaitForSeconds(2.0f);
        Gas3.DoAnim(0);
    }
}
