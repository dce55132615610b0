/*
 * Loads a level's enemy stats and wave tables from text data, then spawns waves through
 * EnmBornCode as kills rise. Start reads the damage and HP of four enemy types and calls ReadFile,
 * which kills live enemies, fills EnmID, KillCount and RebornCount, and sets firstDie so that the
 * next unpaused Update spawns the opening wave. In mode P, waves advance at kill thresholds, with
 * isReborn as a gate. In mode F, a repeating check refills up to Restrict live enemies from dead
 * ones. EnmControl copies eight IDs per group and FangEnmBorn spawns them.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class EnemyConLevel : MonoBehaviour {
	/// <summary>
	/// Dama is read by the shell scripts; HP is parsed as a float and then stored as a double.
	/// </summary>
	public struct Emy
	{
		public float Dama;
		public double HP;
	}
	public bool win;
	public Transform Empty;
	public Transform RP;
	public Transform RP2;
	public Transform RP3;
	public Transform RP4;
	public Transform RP5;
	public UIButton KongxiBtn;
	public EnemyBorn EnmBornCode;
	public bool newEnemy;
	public bool isReborn;
	public bool crsStart;
	public PlayerMove x;

	public int EnmOnceLength;
	public float enmDeltaTime;
	public int num;
	public int Zongboshu;
	public int cishu;
	public int Fcishu;
	private int nowKillCount;
	private int FnowKillCount;
	private int fangPoint;
	public bool isAllDie;
	public Emy Emy1;
	public Emy Emy2;
	public Emy Emy3;
	public Emy Emy4;
	public int LevelIndex;
	public int SoundIndex;
	private float Fangtimer;
	public int EnemyBound;
	public int EnmBound;
	public int EnmLow;
	private int Restrict;
	public SpriteText KillText;
	private int test = 1;
	public int huoEnm;
	public SpriteText ShengyuText;
	public float winTime = 240f;
	public int refreshnum;
	public int countNum;
	public float deltaTime = 20f;
	public bool firstDie= true;
	public int Boshu =1;
	public int[] EnmID = new int[200];
	/// <summary>
	/// KillCount[i] is the kill total for threshold i; ReadFile fills indexes 1 to Zongboshu, so
	/// Zongboshu has to stay at or below 20.
	/// </summary>
	public int[] KillCount = new int[21]; 
	/// <summary>
	/// Update checks only the even indexes, because cishu starts at 2 and steps by 2.
	/// </summary>
	public int[] RebornCount = new int[21]; 
	public int[] temp = new int[8];
	public int[] temp2 = new int[8];
	public int[] temp3 = new int[8];
	public int[] temp4 = new int[8];
	public int[] temp5 = new int[8];
	public int fangbo = 1;
	public int putongbo = 1;
	private string mode = string.Empty;
	public Transform[] FangRP = new Transform[5];
	/// <summary>
	/// Because the field is static it keeps its value across scene loads, so Start loads data only
	/// for an instance that finds it at 1.
	/// </summary>
	public static int isRead = 1;

	void Start () {
		winTime = 240f;
		PauseGameController.GetInstance ().SetIsPaused (true);
   		win = false;
		if (isRead == 1) {

			putongbo = 1;
			crsStart = false;
			SoundIndex = PlayerPrefs.GetInt ("SoundIndex");
			cishu = 2; 
			Fcishu = 1;
			LevelIndex = PlayerPrefs.GetInt ("LI");


			print ("read index = "+LevelIndex);
			ReadTxtFile.ReadFile ("EnemyAttributes");
			// A key is the type name plus LevelIndex, such as Enemy1Dama3; the invariant culture
			// keeps the decimal format independent of device locale.
			Emy1.Dama = float.Parse (ReadTxtFile.GetValue ("Enemy1Dama" + LevelIndex), CultureInfo.InvariantCulture);
			Emy2.Dama = float.Parse (ReadTxtFile.GetValue ("Enemy2Dama" + LevelIndex), CultureInfo.InvariantCulture);
			Emy3.Dama = float.Parse (ReadTxtFile.GetValue ("Enemy3Dama" + LevelIndex), CultureInfo.InvariantCulture);
			Emy4.Dama = float.Parse (ReadTxtFile.GetValue ("Enemy4Dama" + LevelIndex), CultureInfo.InvariantCulture);
			Emy1.HP = float.Parse (ReadTxtFile.GetValue ("Enemy1HP" + LevelIndex), CultureInfo.InvariantCulture);
			Emy2.HP = float.Parse (ReadTxtFile.GetValue ("Enemy2HP" + LevelIndex), CultureInfo.InvariantCulture);
			Emy3.HP = float.Parse (ReadTxtFile.GetValue ("Enemy3HP" + LevelIndex), CultureInfo.InvariantCulture);
			Emy4.HP = float.Parse (ReadTxtFile.GetValue ("Enemy4HP" + LevelIndex), CultureInfo.InvariantCulture);
			ReadFile (LevelIndex);
			nowKillCount = KillCount [1];
			FnowKillCount = 0;
			fangbo = 1;
			deltaTime = 20f;
			isRead++;
		}
	}
	void Update () {

		if ( PauseGameController.GetInstance().GetIsPaused() )
			return;

		// The KongxiBtn collider follows x.kongxiEnabled, so the button can be clicked only while
		// that flag is set.
		if (!x.kongxiEnabled && KongxiBtn.collider.enabled) {
			KongxiBtn.collider.enabled =false;
		}
		if (x.kongxiEnabled && !KongxiBtn.collider.enabled) {
			KongxiBtn.collider.enabled =true;
		}
		if (firstDie) {

			firstDie = false;
			x.kongxiEnabled = false;
			win = false;
			x.KillEnemy = 0;
			if(LevelIndex == 8)
			{
				KillText.Text = " "+0 + "/40";
				PlayerPrefs.SetInt ("ZhadanKill", 0);
			}
			// Copies the eight IDs after num into temp and advances num by 8.
			for (int i = 0; i < temp.Length; i++) {
				num = num + 1;
				temp [i] = EnmID [num];
			}

			// The mode tests need an exact F or P, so any other value loads IDs but spawns no wave
			// here.
			if (mode.Equals ("F")) {
				// PF1 to PF5 give fangPoint (4 or 5 groups per wave), EnmBound and EnmLow (the
				// Navs range searched for refills), Restrict (the target live count) and
				// Fangtimer.
				fangPoint = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF1"));
				EnmBound = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF2"));
				EnmLow = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF3"));
				FnowKillCount = KillCount [fangPoint] - KillCount [0]; 
				Restrict = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF4"));
				Fangtimer =int.Parse( ReadTxtFile.GetValue (LevelIndex.ToString () + "PF5"));




			}	
			if (mode.Equals ("F")) {
				fangPoint = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF1"));
				EnmBound = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF2"));
				EnmLow = int.Parse (ReadTxtFile.GetValue (LevelIndex.ToString () + "PF3"));
				FnowKillCount = KillCount [fangPoint] - KillCount [0]; 
				// This is integer division, so FnowKillCount 20 gives countNum 6.
				countNum = (FnowKillCount - 2) / 3;
				FangEnmControl (temp, temp2, temp3, temp4, temp5, fangPoint, fangbo); 
				StartCoroutine (EnmKillJudgeNew (Fangtimer));
			} 
			if (mode.Equals ("P")) {
				// Each P wave spans two KillCount entries, so the first threshold is KillCount[2].
				nowKillCount = KillCount [2] ;
				PutongEnmControl (temp, temp2, putongbo);
			}
			x.kongxiEnabled = true;
			Boshu = Boshu + 1;
		}
		EnemyBound = KillCount [4] - 2;
		if(mode.Equals("P"))
		{
			// Example: with putongbo at 1, kills reaching KillCount[2] spawn wave 2, move the
			// threshold to KillCount[4] and close the gate until RebornCount[2] is reached. The
			// final total spawns nothing.
			if (nowKillCount != 0 && nowKillCount != KillCount [Zongboshu] && x.KillEnemy == nowKillCount && !isReborn) {
				newEnemy = true;
				if (newEnemy) {
					putongbo = putongbo + 1;
					PutongEnmControl (temp, temp2, putongbo);
					newEnemy = false;
				}
				nowKillCount = KillCount [putongbo*2];
				isReborn = true;
			}
			// Win is not called on level 8; setting win stops a second call.
			if (x.KillEnemy == KillCount [Zongboshu] && !win && LevelIndex!=8) {
				isReborn = true;
				Win ();
				win = true;
			}
			if (cishu < RebornCount.Length && x.KillEnemy == RebornCount [cishu]) {
				isReborn = false;
				cishu = cishu + 2;
			}
		}

		}
	/// <summary>
	/// Every 0.6 s, counts live enemies into the shared huoEnm and shows the count except on the
	/// listed levels. Each pass starts a new copy of itself.
	/// </summary>
	IEnumerator ShengyuJudge()
	{
		huoEnm = 0;
		yield return new WaitForSeconds(0.3f);
		foreach (NavMesh enemy in EnmBornCode.Navs) {
			
			if (enemy == null) 
				continue;	
			
			if (!enemy.isDead) {
				huoEnm = huoEnm + 1;
				if(huoEnm>=0)if(LevelIndex != 4 && LevelIndex != 12 && LevelIndex!= 13 && LevelIndex!=9 && LevelIndex!=7 && LevelIndex!=16  
				               && LevelIndex!=18 && LevelIndex!=11&&LevelIndex!=24&&LevelIndex!=23&&LevelIndex!=21)ShengyuText.Text = " "+huoEnm.ToString();
			}
		}
		yield return new WaitForSeconds(0.3f);
		StartCoroutine (ShengyuJudge ());
	}
	/// <summary>
	/// Checks live enemies every 2 × timer seconds, e.g. every 10 s for Fangtimer 5. Below
	/// Restrict, and with no refill running, it starts one and sets isReborn, which
	/// FangDeltaRefreshNew clears at its end.
	/// </summary>
	IEnumerator EnmKillJudgeNew(float timer)
	{
		huoEnm = 0;
		yield return new WaitForSeconds(timer);
		foreach(NavMesh enemy in EnmBornCode.Navs)
		{
			
			if (enemy == null)
				continue;	
			if (!enemy.isDead) {
				huoEnm = huoEnm + 1;
				}
		}
		if (huoEnm < Restrict && !isReborn) {

			StartCoroutine (FangDeltaRefreshNew (1.0f));
			isReborn = true;
		
			} 
	  yield return new WaitForSeconds(timer);
		StartCoroutine (EnmKillJudgeNew (timer));
	}
	public void ReadFile (int levelIndex )
	{
		firstDie = true; 
		// Index 0 is skipped; every other live enemy gets OP set to Empty and is killed before the
		// new tables load.
		for (int i = 1; i < EnmBornCode.Navs.Length; i++) {
			if (EnmBornCode.Navs [i] == null)
				continue;
			EnmBornCode.Navs [i].OP = Empty; 
			EnmBornCode.Navs [i].Dead (); 
		}
		ReadTxtFile.ReadFile ("EnmPosition");
		mode = ReadTxtFile.GetValue(LevelIndex.ToString()+"L");

		// Zongboshu sets the table sizes: Zongboshu 4 reads EnmID[1..32], KillCount[1..4] and
		// RebornCount[1..3].
		Zongboshu = int.Parse (ReadTxtFile.GetValue (levelIndex.ToString () + "B" + 1));
		for (int i = 1; i < 8*Zongboshu+1; i++) {

			if(mode.IndexOf("F")==-1)
				EnmID [i] = int.Parse (ReadTxtFile.GetValue (levelIndex.ToString () + "L" + i));
			else
			{
				EnmID [i] = int.Parse (ReadTxtFile.GetValue (levelIndex.ToString () + "LF"  + i.ToString ()));
			}
			
		} 
		for (int i =1; i<Zongboshu+1; i++) {
		
			KillCount [i] = int.Parse (ReadTxtFile.GetValue(levelIndex.ToString () +"D"+i));
		}
		for(int i =1;i<Zongboshu;i++)
		{
			RebornCount [i] = int.Parse (ReadTxtFile.GetValue (levelIndex.ToString () + "R" + i)); 
		}
		RebornCount [Zongboshu] = 0; 
	}
	/// <summary>
	/// Moves RP to Pos[Boshu] and copies EnmID[start] onward into temp, e.g. EnmID[9..16] for start
	/// 9. At the first 0 ID the rest of temp is zeroed, and num is left at the last index read.
	/// </summary>
	public void EnmControl(int Boshu, int start, int[] temp, Transform RP)
	{
		(RP).transform.localPosition = new Vector3 (EnmBornCode.Pos [Boshu].localPosition.x, EnmBornCode.Pos [Boshu].localPosition.y, EnmBornCode.Pos [Boshu].localPosition.z);
		for (int i = 0; i < temp.Length; i++) {
			num = start + i;
			if (EnmID [num] == 0) { 
				for (; i < temp.Length; i++) {
					temp [i] = 0;
				}
				break;
			}
			temp [i] = EnmID [num]; 
		}

	}
	public void PutongEnmControl(int[] a, int[] b, int bo)
	{
		int counter = 0;
		// A P wave uses 16 IDs: bo 2 reads groups from 17 and 25 and places them at Pos[3] and
		// Pos[4].
		counter = 16*bo - 15; 
		EnmControl (2 * bo - 1, counter, a, RP); 
		EnmControl (2 * bo, counter + 8, b, RP2);  
		PutongEnmDeltaTime (a, b);
	}
	public void FangEnmControl(int[] a, int[] b, int[] c, int[] d, int[] e, int  fangPoint, int bo)
	{
		int counter = 0;
		// An F wave uses 8 × fangPoint IDs: fangPoint 5 with bo 2 gives groups from 41, 49, 57, 65
		// and 73. Any other fangPoint leaves counter at 0.
		if(fangPoint == 4 )
		{
			counter = 32*bo - 31;  
		}else if(fangPoint ==5 )
		{
			counter = 40*bo - 39;
		}
		EnmControl (1, counter, a, RP);
		EnmControl (2, counter + 8, b, RP2);
		EnmControl (3, counter + 16, c, RP3);
		EnmControl (4, counter + 24, d, RP4);
		if (fangPoint == 5) {
			EnmControl (5, counter + 32, e, RP5);
		}
		FangeEnmDeltaTime (a, b, c, d, e, fangPoint);
	}
	public void PutongEnmDeltaTime(int[] a, int[] b)
	{
		FangEnmBorn (a, EnmBornCode.sonPos); 
		FangEnmBorn (b, EnmBornCode.sonPos2);
	}
	public IEnumerator FangDeltaRefreshNew(float timer)
	{
		int count = huoEnm; 
		NavMesh[] newEnemys = new NavMesh[100];
		yield return new WaitForSeconds(timer);
		// Int Random.Range excludes its maximum, so the scan starts somewhere in 0 to EnmLow - 1
		// and runs up to EnmBound - 1.
		int x = Random.Range (0, EnmLow);
		for (; x < EnmBound; x++) {
			NavMesh enemy = EnmBornCode.Navs [x];
			if (enemy == null) {
				continue;
			}
			// Dead enemies fill newEnemys from the live count upward, which lines up with the
			// spawn loop below, since that loop starts at huoEnm.
			if (enemy.isDead && newEnemys[count] == null) { 
				newEnemys[count] = enemy; 
				count = count + 1;
			}	

			if (count == Restrict) {
				break;  	
			}
		}
		int i = huoEnm;
		int cur = 0;
		// Spawns are spread over four spawn sets by i % 4, 0.3 s apart. The slot cur advances
		// after each sonPos4 spawn and wraps after 7. With huoEnm 2 and Restrict 6: i 2 goes to
		// sonPos3 slot 0, i 3 to sonPos4 slot 0, i 4 to sonPos slot 1 and i 5 to sonPos2 slot 1.
		while(i < Restrict){
		if(cur>7){cur = 0;}
		if(i%4 == 0 || i ==0){
		EnmBornCode.FangRebornEnm(newEnemys[i] , cur, EnmBornCode.sonPos);}
		if(i%4 == 1){
		EnmBornCode.FangRebornEnm(newEnemys[i] , cur, EnmBornCode.sonPos2);}
		if(i%4 == 2){
		EnmBornCode.FangRebornEnm(newEnemys[i] , cur, EnmBornCode.sonPos3);}
		if(i%4 == 3){
		EnmBornCode.FangRebornEnm(newEnemys[i] , cur, EnmBornCode.sonPos4); cur++;}	
		yield return new WaitForSeconds(0.3f); 
			i++;
		}
		yield return new WaitForSeconds(1.0f);
		
		isReborn = false;
			}
	public void FangeEnmDeltaTime(int[] a, int[] b, int[] c, int[] d, int[] e, int fangPoint)
	{ 
		FangEnmBorn (a, EnmBornCode.sonPos);
		FangEnmBorn (b, EnmBornCode.sonPos2);
		FangEnmBorn (c, EnmBornCode.sonPos3);
		FangEnmBorn (d, EnmBornCode.sonPos4);
		if (fangPoint == 5) {
			FangEnmBorn (e, EnmBornCode.sonPos5);
		}
		crsStart = true;
	}
	/// <summary>
	/// A zero ID uses no slot, so {3, 0, 5} spawns 3 in slot 0 and 5 in slot 1.
	/// </summary>
	public void FangEnmBorn(int[] temp, Transform[]sonPos)
	{
		int slotIndex = 0;
		for(int i =0; i<temp.Length; i++){
			if(temp[i]!=0){
				EnmBornCode.RebornEnm (temp [i], slotIndex, sonPos);

				slotIndex++;
			} 
				
		}
	}
	/// <summary>
	/// Spawns a[0] to a[7] into sonPos 0.3 s apart, with kongxi disabled. A 0 in a[5] or a[6] skips
	/// that spawn and re-enables kongxi early.
	/// </summary>
	public IEnumerator EnmDeltaTime(int[] a)
	{
		x.kongxiEnabled = false;
		EnmBornCode.RebornEnm (a[0], 0, EnmBornCode.sonPos);
		yield return new WaitForSeconds(0.3f);
		EnmBornCode.RebornEnm (a[1], 1, EnmBornCode.sonPos);
		yield return new WaitForSeconds(0.3f);
		EnmBornCode.RebornEnm (a[2], 2, EnmBornCode.sonPos);
		yield return new WaitForSeconds(0.3f);
		EnmBornCode.RebornEnm (a[3], 3, EnmBornCode.sonPos);
		yield return new WaitForSeconds(0.3f);
		EnmBornCode.RebornEnm (a[4], 4, EnmBornCode.sonPos); 
		if (a [5] != 0) {
			yield return new WaitForSeconds(0.3f);
			EnmBornCode.RebornEnm (a [5], 5, EnmBornCode.sonPos);
		} else {
			yield return new WaitForSeconds(0.3f);
			x.kongxiEnabled = true;
		}
		if (a [6] != 0) {
			yield return new WaitForSeconds(0.3f);
			EnmBornCode.RebornEnm (a [6], 6, EnmBornCode.sonPos); 
		} else{
			yield return new WaitForSeconds(0.3f);
			x.kongxiEnabled = true;
		}
		if (a [7] != 0) {
			yield return new WaitForSeconds(0.3f);
			EnmBornCode.RebornEnm (a [7], 7, EnmBornCode.sonPos);
		}
		x.kongxiEnabled = true;
	}
	/// <summary>
	/// After the wait, isReborn is cleared and the wave advances unless kills equal FnowKillCount.
	/// The next threshold is KillCount[fangPoint × fangbo], e.g. KillCount[8] for fangPoint 4 with
	/// fangbo 2, and it is left unchanged when that index is past the array.
	/// </summary>
	public IEnumerator FangTimer(float timer)
	{
		test = test + 1;
		yield return new WaitForSeconds (timer);
		isReborn = false;
		if (FnowKillCount!=0 && x.KillEnemy != FnowKillCount && !isReborn) {
			newEnemy = true;
			if (newEnemy) {
				newEnemy = false;
				fangbo = fangbo + 1;
				FangEnmControl (temp, temp2, temp3, temp4, temp5, fangPoint, fangbo);
			}
			if(fangPoint*fangbo < KillCount.Length)
			FnowKillCount = KillCount [fangPoint*fangbo]; 
			
			isReborn = true;				
		}

		}
	public void Win()
	{
		
				x.Win ();

	}
	private void Dead()
	{
		x.PlayerDead ();
	}
}
