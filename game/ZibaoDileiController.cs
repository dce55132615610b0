/*
 * Runs a mine that starts its animation when the object named Tank enters its trigger. One second
 * later it explodes, and it deals damage only if the tank is still inside. On level 14 each mine
 * counts once toward a shared total, and reaching 30 wins. On other levels every entry restarts
 * the explosion sequence.
 */
using UnityEngine;
using System.Collections;

//zibao dilei
public class ZibaoDileiController : MonoBehaviour {

	public PlayerMove MainCode;
	public PackedSprite Blood;
	public bool isAttacked;
	
	public PackedSprite Dilei;
	public PackedSprite Exp;
	public int DileiIndex;
	public GameObject soundExp;
	public int SoundIndex;
	public GameObject soundBloodWarning;
	public Boss1Controller BossCtrl;
	
	private int LevelIndex;
	/// <summary>
	/// Static, so all mines share one count. Each mine's Start on level 14 resets it to 0.
	/// </summary>
	static int Dileicount = 0;
	
	void Start ()
	{
		LevelIndex = PlayerPrefs.GetInt("LI");
		PlayerPrefs.SetInt("DileiKillCount",0);
		
		if(LevelIndex == 14)
		{
			Dileicount = 0;
		}
			
		
		SoundIndex = PlayerPrefs.GetInt("SoundIndex");
		DileiIndex = 0;
		Dilei.Hide(true);
		isAttacked = false;
	}

	void OnTriggerEnter(Collider X)
	{
		//if killed by player, gain achievement calculate, update light count
		if(X.gameObject.name == "Tank")
		{
			DileiIndex = 1;
			// isAttacked makes each mine count and explode only once on level 14. A later entry
			// still sets DileiIndex but starts nothing.
			if(!isAttacked && LevelIndex == 14)
			{
				Dileicount++;
				MainCode.DileiKillText.Text = Dileicount.ToString()+" / 30";
				PlayerPrefs.SetInt("DileiKillCount",Dileicount);
				if(Dileicount == 30)
				{
					MainCode.Win();
				}
				
				isAttacked = true;
			Dilei.Hide(false);    //explo
			Dilei.DoAnim(0);
			StartCoroutine(DileiExp());
			}
			
			if(LevelIndex != 14)
			{
				Dilei.Hide(false);
			Dilei.DoAnim(0);
			StartCoroutine(DileiExp());
			}
		}
	}
	
	void OnTriggerExit(Collider X)
	{
		if(X.gameObject.name == "Tank")
		{
			DileiIndex = 0;
		}
	}
	
	IEnumerator DileiExp()
	{
		yield return new WaitForSeconds(0.5f);
		Dilei.DoAnim(1);
		yield return new WaitForSeconds(0.5f);
		if(PlayerMove.SoundIndex == 0)
		{
			soundExp.audio.Play();
		}
		Exp.DoAnim(0);    //explosion
		Dilei.Hide(true);
		///start damage from zibao dilei
		if(DileiIndex == 1 && MainCode.myc.HP>0 && !MainCode.isHudun)
		{
			MainCode.myc.HP -=700;
			if(MainCode.myc.HP < MainCode.HPupbound*0.3f)
			{
				Blood.PlayAnim(0);
				{
				if(LevelIndex == 5 || LevelIndex == 8 || LevelIndex == 11 || LevelIndex == 22 || LevelIndex == 23)   //boss levels

					{
						if(PlayerMove.SoundIndex == 0)
						{
							soundBloodWarning.audio.Play();
						}
					}
					else
					{
						if(PlayerMove.SoundIndex == 0)
						{
							soundBloodWarning.audio.Play();
						}
					}
				}
			}
			
			MainCode.HPrefresh();
			// Any HP below 1 after the hit, such as 600 − 700 = −100, is clamped to 0 and ends in
			// death.
			if(MainCode.myc.HP < 1.0f)
			{
				MainCode.HP.DoAnim(1);
				MainCode.myc.HP = 0;
				MainCode.PlayerDead();
			}
		}
		///end
	}
}
