/*
 * Respawns enemies with a short spawn effect. RebornEnm picks an enemy from Navs by index, and
 * FangRebornEnm takes one directly. Both start a coroutine that moves the enemy's return point OP
 * to the chosen spawn slot and plays its three ChongshengAnim effects there. After 0.3 seconds the
 * coroutine calls Reborn and sets the controller's crsStart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyBorn : MonoBehaviour {
	public EnemyConLevel EnmRebornControlCode;
	public bool firstDie;
	public Transform RP;//敌人预备Transform
    public NavMesh[] Navs = new NavMesh[21];//敌人预设
    public Transform[] Pos = new Transform[13];//敌人出生点Transform
    public Transform[] sonPos = new Transform[8];//敌人1出生点Transform组
    public Transform[] sonPos2 = new Transform[8];//敌人2出生点Transform组
    public Transform[] sonPos3 = new Transform[8];//敌人3出生点Transform组
    public Transform[] sonPos4 = new Transform[8];//敌人4出生点Transform组
    public Transform[] sonPos5 = new Transform[8];//敌人5出生点Transform组
    /// <summary>
    /// The sonPos parameter hides the sonPos field, so the caller decides which slot array is used.
    /// </summary>
    public void RebornEnm(int enmNum, int num, Transform[] sonPos)
	{
        StartCoroutine(EnmRebron(enmNum, num, sonPos));
	}
	public void FangRebornEnm(NavMesh X, int num, Transform[] sonPos)
	{
		StartCoroutine(FangeEnmReborn(X, num, sonPos));
	}

    IEnumerator EnmRebron(int enmNum, int num, Transform[] sonPos)
	{
		// The spawn effect is skipped while the controller's firstDie is set, but the enemy still
		// reborns at the given spawn slot.
        Navs[enmNum].OP = sonPos[num];//将敌人归位点OP设置为预设的Transform
		if (!EnmRebornControlCode.firstDie) 
		{

			for (int i = 0; i < 3; i++) 
			{
                // Each effect takes OP's x and z but keeps its own height.
                Navs[enmNum].ChongshengAnim[i].transform.position = new Vector3(Navs[enmNum].OP.position.x, Navs[enmNum].ChongshengAnim[i].transform.position.y, Navs[enmNum].OP.position.z);
                Navs[enmNum].ChongshengAnim[i].PlayAnim(0);
			}
		}
		// Reborn comes 0.3 seconds after the effect starts.
		yield return new WaitForSeconds(0.3f);
        Navs[enmNum].Reborn();
		if(!EnmRebornControlCode.crsStart)
		{
			EnmRebornControlCode.crsStart = true;
		}
	}
	IEnumerator FangeEnmReborn(NavMesh X, int num, Transform[] sonPos)
	{
		// A null enemy or an empty slot skips the whole respawn, including Reborn and crsStart.
		if (X != null && sonPos[num] != null) {
			X.OP = sonPos[num];
			if (!EnmRebornControlCode.firstDie) 
			{
				for (int i = 0; i < 3; i++) {
					X.ChongshengAnim[i].transform.position = new Vector3 (X.OP.position.x, X.ChongshengAnim[i].transform.position.y, X.OP.position.z);
					X.ChongshengAnim[i].PlayAnim (0);
				}
			}
		yield return new WaitForSeconds(0.3f);
		X.Reborn();
			if(!EnmRebornControlCode.crsStart)
			{
				EnmRebornControlCode.crsStart = true;
			}
		}
	}
}
