/*
 * Tracks one plane's health and, on Dead, plays the explosion, returns the plane to its respawn
 * point and adds the kill to a total shared by every plane. After 0.7 seconds the plane is back at
 * 500 HP and can be hit again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FeijiController1 : MonoBehaviour {
	public Transform BP;
	public bool isDead;
	public GameObject A;
	public Transform Feiji;
	public GameObject soundExp;
	public float HP;
	public PackedSprite Baozha;
	public Transform Exp;
	private int SoundIndex;
	public SpriteText KillText;
	public PlayerMove MainCode;
	private static bool isWin;
	
	// Use this for initialization
	private static int feijiKillCount = 0;
	void Awake () {
		A=this.gameObject;
		HP=500;
		// Static, so every plane's Awake resets the shared count and win flag when the scene
		// loads.
		feijiKillCount = 0;
		isWin = false;
		SoundIndex=PlayerPrefs.GetInt("SoundIndex");
		PlayerPrefs.SetInt("FeijiKill", 0);
	}
	public void Dead(){
		isDead=true;
		
		if(PlayerMove.SoundIndex==0){
			soundExp.audio.Play();
		}
		Exp.position=new Vector3(A.transform.position.x,Exp.transform.position.y,A.transform.position.z);
		Baozha.DoAnim(0);
		Feiji.position=BP.position;
		feijiKillCount++;
		// Ten kills win the stage; isWin, shared like the count, keeps Win from being called again on
		// later kills.
		KillText.Text=feijiKillCount.ToString()+" / 10"; 
		PlayerPrefs.SetInt("FeijiKill", feijiKillCount);
		StartCoroutine(LaterHPRefresh());
		if(feijiKillCount>=10 && !isWin){
			isWin = true;
			MainCode.Win();
		}
	}
	IEnumerator LaterHPRefresh(){
		yield return new WaitForSeconds(0.7f);
		HP=500;
		isDead=false;
	}
}
