/*
 * Grants a daily sign-in reward that grows with the streak of consecutive days, keeping the
 * streak, the last day and the reward totals in PlayerPrefs. Start only creates the two keys as 0
 * when they are absent. GetGift reads them, updates the streak, highlights the matching day slot,
 * fills the labels and adds crystals and item counts. Days are stored as the day of the month
 * only.
 */
using UnityEngine;
public class DailySignin : MonoBehaviour
{
    //日常签到
    public PackedSprite[] psSignins;
    public PackedSprite[] psOK;
    public SpriteText textShuijing;
    public SpriteText textShoulei;
    public SpriteText textZhiliao;
    public SpriteText textKongxi;
    
    /// <summary>
    /// The day of the month read from LastSignin, or 0 when no earlier day is stored.
    /// </summary>
    private int lastSigninDay;
    private int signinDays; //the continuous days with signing in

	/// <summary>
	/// A LastSignin of 0 is how GetGift tells that no earlier day is recorded.
	/// </summary>
	void Start ()
    {
        if(false == PlayerPrefs.HasKey("SigninDays"))
        {
            PlayerPrefs.SetInt("SigninDays", 0);  
        }

        if (false == PlayerPrefs.HasKey("LastSignin"))
        {
		    PlayerPrefs.SetInt("LastSignin",0);   
        }
              
        
      print("Today is: " + System.DateTime.Now.Day);
	}

    /// <summary>
    /// This runs on every quit, so the stored day is the last day the game was closed, whether or
    /// not a reward was claimed.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("LastSignin", System.DateTime.Now.Day);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets the first eight slots to frame 0 with their marks hidden, then shows frame 1 and the
    /// mark on the chosen slot only. Both arrays need an entry at index.
    /// </summary>
    void Highlight(int index)
    {
        for (int i = 0; i < 8; i++)
        {
            psSignins[i].PlayAnim(0);
            psOK[i].Hide(true);
        }

        psSignins[index].PlayAnim(1);
        psOK[index].Hide(false);
    }
    
    /// <summary>
    /// GetInt returns 0 for a missing key, so the first grant counts up from zero. The new totals
    /// are not saved here, only by a later Save such as the one at quit.
    /// </summary>
    void AddCrystal(int crystal, int pn1, int pn2, int pn4)
    {
        PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal")+crystal);
        PlayerPrefs.SetInt("PN1", PlayerPrefs.GetInt("PN1") + pn1);
        PlayerPrefs.SetInt("PN2", PlayerPrefs.GetInt("PN2") + pn2);
        PlayerPrefs.SetInt("PN4", PlayerPrefs.GetInt("PN4") + pn4);
    }

    public void GetGift()
    {

	lastSigninDay = PlayerPrefs.GetInt("LastSignin");
	if(lastSigninDay != 0)
	{
		//check if consecutive: the stored day is yesterday's, across a month's end too
		if(System.DateTime.Now.AddDays(-1).Day == lastSigninDay)
		{
			int cd = PlayerPrefs.GetInt("SigninDays");
			// The streak stops at the last reward, the 8th day's (a stored 7).
			signinDays = Mathf.Min(cd+1, 7);
			PlayerPrefs.SetInt("SigninDays",signinDays);
			// The stored streak runs from 0 to 7, and the reward case is one higher, 2 to 8 on
			// this path. For example, a stored 2 from yesterday becomes a stored 3 and case 4:
			// 1000 crystals and 5 of PN2.
			signinDays += 1;
		}
		else if(System.DateTime.Now.Day != lastSigninDay)
		{
			// A missed day (the last one neither yesterday nor today) starts the streak again.
			PlayerPrefs.SetInt("SigninDays",0);
		}
	}
	

	// calculate incentive setting, according to consecutive day to decide how many gifts
    switch(signinDays)
	{
		// Case 0 comes from a first sign-in or a reset streak on a fresh component. It grants the
		// same 300 crystals as case 1 and also highlights slot 1.
		case 0:
			Highlight(1);
			textShuijing.Text = "300";
			textShoulei.Text = "0";
			textZhiliao.Text = "0";
			textKongxi.Text = "0";
			AddCrystal(300, 0,0,0);
			break;
		
		case 1:
			Highlight(1);
			textShuijing.Text = "300";
			textShoulei.Text = "0";
			textZhiliao.Text = "0";
			textKongxi.Text = "0";
			AddCrystal(300, 0,0,0);
			
			break;
		
		case 2:
			Highlight(2);
			textShuijing.Text = "500";
			textShoulei.Text = "2";
			textZhiliao.Text = "0";
			textKongxi.Text = "0";
			AddCrystal(500, 0,2,0);
			
			break;
		
		case 3:
			Highlight(3);
			textShuijing.Text = "700";
			textKongxi.Text = "1";
			textShoulei.Text = "0";
			textZhiliao.Text = "0";
			AddCrystal(700, 1,0,0);
			
			break;
		
		case 4:
			Highlight(4);
			textShuijing.Text = "1000";
			textShoulei.Text = "5";
			textZhiliao.Text = "0";
			textKongxi.Text = "0";
			AddCrystal(1000, 0,5,0);
			break;
		
		case 5:
			Highlight(5);
			textShuijing.Text = "1500";
			textZhiliao.Text = "1";
			textKongxi.Text = "0";
			textShoulei.Text = "0";
			AddCrystal(1500, 0,0,1);
			break;
		
		case 6:
			Highlight(6);
			textShuijing.Text = "2000";
			textZhiliao.Text = "2";
			textKongxi.Text = "0";
			textShoulei.Text = "0";
			AddCrystal(2000, 0,0,2);
			break;
		
		case 7:
			Highlight(7);
			textShuijing.Text = "2500";
			textKongxi.Text = "2";
			textShoulei.Text = "0";
			textZhiliao.Text = "0";
			AddCrystal(2500, 2,0,0);
			break;
		
		case 8:
			Highlight(8);
			textShuijing.Text = "3000";
			textShoulei.Text = "5";
			textZhiliao.Text = "1";
			textKongxi.Text = "0";
			AddCrystal(3000, 0,5,1);
			break;
	}
    }
}
