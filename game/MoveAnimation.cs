/*
 * Drives local x and z from the curve evaluated at game time, divided by 4, with the curve set to
 * loop.
 */
using UnityEngine;

public class MoveAnimation : MonoBehaviour {

	public AnimationCurve curve;
	public bool anmMove;
	
	void Awake(){
		//采取循环模式
		curve.postWrapMode = WrapMode.Loop;
	}
	
	/// <summary>
	/// x and z get the same value, so the object moves along a diagonal in its parent's space while
	/// y stays unchanged.
	/// </summary>
	void Update () {
		
		//curve.Evaluate(Time.time)执行曲线
		//translate 是相对自己坐标系的移动，直接设置x坐标是世界坐标的位置，故需要自己设置父物体坐标系统
		
		transform.localPosition = new Vector3(curve.Evaluate(Time.time)/4, transform.localPosition.y, curve.Evaluate(Time.time)/4);
	}
}
