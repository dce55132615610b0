using UnityEngine;
using System.Collections;

public class Enemy_Putong : MonoBehaviour {
	public NavMesh Nav;
	public double Timer;
	public bool isReload;
	public GameObject[] Bullet;
	public Transform BP;
	
	// Use this for initialization
	void Start () {
		isReload=false;
		Timer=0;
	}
	
	// Update is called once per frame
	void Update () { 
		// While paused the burst is stopped, its reload cleared and the timer set to 1, so after
		// unpausing only 1.5 more seconds of aiming are needed before firing.
		if(PauseGameController.GetInstance().GetIsPaused()){
			StopCoroutine("Sheji");
			isReload=false;
			Timer=1;
		}else{
			// The timer only runs while the player is within 15 units, this enemy is alive and no
			// burst is in flight.
			if(Nav.Dis<15 && !Nav.isDead && !isReload){
				Timer+=Time.deltaTime;
			}
			// Firing needs 2.5 seconds of accumulated in-range time; the burst then takes another
			// 1.5 seconds, one shot every 0.5 seconds.
			if(Timer>2.5){
				StartCoroutine("Sheji");
				Timer=0;
				isReload=true;
			}
		}
	}
	
	/// <summary>
	/// Fires three pooled bullets in turn from BP; Bullet must hold at least three entries.
	/// </summary>
	IEnumerator Sheji(){
		yield return new WaitForSeconds(0.5f);
		Bullet[0].SetActive(true);
		Bullet[0].transform.position=new Vector3(BP.position.x,BP.position.y,BP.position.z);
		Bullet[0].transform.rotation=new Quaternion(BP.rotation.x,BP.rotation.y,BP.rotation.z,BP.rotation.w);
		yield return new WaitForSeconds(0.5f);
		Bullet[1].SetActive(true);
		Bullet[1].transform.position=new Vector3(BP.position.x,BP.position.y,BP.position.z);
		Bullet[1].transform.rotation=new Quaternion(BP.rotation.x,BP.rotation.y,BP.rotation.z,BP.rotation.w);
		yield return new WaitForSeconds(0.5f);
		Bullet[2].SetActive(true);
		Bullet[2].transform.position=new Vector3(BP.position.x,BP.position.y,BP.position.z);
		Bullet[2].transform.rotation=new Quaternion(BP.rotation.x,BP.rotation.y,BP.rotation.z,BP.rotation.w);
		// Cleared when the burst completes, or by a pause that stops it.
		isReload=false;
	}
}
