/*
 * Runs a rocket enemy's area strike. While the enemy is alive and within 9 units a timer builds,
 * and each time it passes 4.5 s a launch places the target marker, four missiles and the launch
 * flash. The hongzha coroutine then plays four staggered explosions and, if hongzhaCode still
 * reports isHongzha, takes 620 HP from the player unless the shield is up.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Huojian : MonoBehaviour {

	public PlayerMove MainCode;
	public PackedSprite[] Blood;
	public HongzhaRange hongzhaCode;
	public NavMesh Nav;
	public double Timer;
	public Transform ExpPo;
	public Transform Exp;
	public PackedSprite Fashe;
	public Transform G;
	public Transform[] Daodan;
	public Transform[] StartPosition;
	public PackedSprite Huoyan;
	public Transform[] HZ;
	public Transform[] HZP;
	public PackedSprite[] HZSprite;
	public PackedSprite Zuobiao;
	public Transform ZB;
	public Transform ZBP;
	
	public EnemyConLevel EnemyCtrl;
	public float Dama;
	public GameObject soundBloodWarning;
	public GameObject soundHongzhaWarning;
	public GameObject soundHuojiandanTanchu;
	public GameObject soundHedanEXP;
	public GameObject soundBulletFall;
	// Use this for initialization
	void Start () {

		Timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if ( PauseGameController.GetInstance().GetIsPaused() )
		{
			// Pausing sets the timer to 1, so after a pause a launch needs 3.5 more seconds within
			// range.
			Timer = 1;
			return;
		}
		
		// ExpPo follows G every frame at a fixed height of 4.
		ExpPo.position = new Vector3 (G.position.x, 4, G.position.z);
		if (Nav.Dis < 9 && !Nav.isDead) {
			Timer = Timer + Time.deltaTime;
		}
		if (Timer > 4.5) {
		    Huojian_Fashe();
			Timer = 0;	
		}
	
	}
	void Huojian_Fashe()
	{
		// Dama is reset to 620 at each launch, so any other value set beforehand is replaced
		// before the strike lands.
		Dama = 620;
		// isHongzha is raised here and read again when the strike lands, so the damage depends on
		// its value at that later moment.
		hongzhaCode.isHongzha = true;
		ZB.position = new Vector3 (ZBP.position.x, ZBP.position.y, ZBP.position.z);
		Zuobiao.DoAnim(0);
		if (PlayerMove.SoundIndex == 0) {
			StartCoroutine (HuojiandanSound ());
		}
		Huoyan.DoAnim (0);
		Daodan [0].position = new Vector3(StartPosition[0].position.x,StartPosition[0].position.y,StartPosition[0].position.z);
		Daodan [0].rotation = new Quaternion (StartPosition[0].rotation.x, StartPosition[0].rotation.y, StartPosition[0].rotation.z, StartPosition[0].rotation.w);
		Daodan [1].position = new Vector3(StartPosition[1].position.x,StartPosition[1].position.y,StartPosition[1].position.z);
		Daodan [1].rotation = new Quaternion (StartPosition[1].rotation.x, StartPosition[1].rotation.y, StartPosition[1].rotation.z, StartPosition[1].rotation.w);
		Daodan [2].position = new Vector3(StartPosition[2].position.x,StartPosition[2].position.y,StartPosition[2].position.z);
		Daodan [2].rotation = new Quaternion (StartPosition[2].rotation.x, StartPosition[2].rotation.y, StartPosition[2].rotation.z, StartPosition[2].rotation.w);
		Daodan [3].position = new Vector3(StartPosition[3].position.x,StartPosition[3].position.y,StartPosition[3].position.z);	
		Daodan [3].rotation = new Quaternion (StartPosition[3].rotation.x, StartPosition[3].rotation.y, StartPosition[3].rotation.z, StartPosition[3].rotation.w);
		Exp.position = new Vector3(G.transform.position.x,4,G.transform.position.z);	
		Fashe.DoAnim(0);
		Timer = 0;
		StartCoroutine (hongzha ());
	}
	/// <summary>
	/// The warning and launch sounds start together; the explosion follows 0.01 s later and the
	/// fall sound 0.05 s after that.
	/// </summary>
	IEnumerator HuojiandanSound()
	{
		soundHongzhaWarning.audio.Play ();
		soundHuojiandanTanchu.audio.Play ();
		yield return new WaitForSeconds (0.01f);
		soundHedanEXP.audio.Play ();
		yield return new WaitForSeconds (0.05f);
		soundBulletFall.audio.Play ();
		
	}
	IEnumerator hongzha()
	{
		// Damage lands 2.1 s after launch (1.5 s plus three 0.2 s steps), or 3.5 s later than that
		// if PlayerMove.isPause is set after the first wait.
		yield return new WaitForSeconds(1.5f);
		if(PlayerMove.isPause)
			yield return new WaitForSeconds(3.5f);
		HZ[0].position = new Vector3(HZP[0].position.x,HZP[0].position.y,HZP[0].position.z);	
		HZSprite [0].DoAnim (0);
		yield return new WaitForSeconds(0.2f);
		HZ[1].position = new Vector3(HZP[1].position.x,HZP[1].position.y,HZP[1].position.z);		
		HZSprite [1].DoAnim (0);
		yield return new WaitForSeconds(0.2f);
		HZ[2].position = new Vector3(HZP[2].position.x,HZP[2].position.y,HZP[2].position.z);		
		HZSprite [2].DoAnim (0);
		yield return new WaitForSeconds(0.2f);
		HZ[3].position = new Vector3(HZP[3].position.x,HZP[3].position.y,HZP[3].position.z);	
		HZSprite [3].DoAnim (0);
		if (hongzhaCode.isHongzha && MainCode.myc.HP > 0 && !MainCode.isHudun) {
			// Unlike the shells, this strike tests HP before subtracting: with HPupbound 3000, HP
			// 1000 gives no warning even though the hit drops it to 380.
			if (MainCode.myc.HP < MainCode.HPupbound * 0.3f) {
				Blood [0].PlayAnim (0); 
				if(PlayerMove.SoundIndex==0)
				{
				soundBloodWarning.audio.Play ();
				}
			}
			MainCode.myc.HP -= Dama;
			MainCode.HPrefresh ();
			if (MainCode.myc.HP < 1) {
				MainCode.HP.DoAnim (1);
				MainCode.myc.HP = 0f;
				MainCode.PlayerDead ();}}
	}
}
