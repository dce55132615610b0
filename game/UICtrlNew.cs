using UnityEngine;

/// <summary>
/// Menu controller for the daily sign-in reward panel and the leaderboard upload, including the
/// one-time nickname prompt.
/// </summary>
public class UICtrlNew : MonoBehaviour {
	public HighScoreController hc_;
	public DailySignin ds ;
	public UICtrl uiCtrl;
	public UIPanel EncouragementPanel;   //calculate energy incentive notification
	public UIPanel BlackPanel;  
	public UIPanel RewardPanel;
	
	public PackedSprite[] DaySprite;
	public PackedSprite[] Kelingqu;
	private int i;
	public GameObject Click;
	public int SoundIndex = 1;
	public UIPanel NetErrorPanel;
	
	public UIPanel InputPanel;
	public SpriteText Nicheng;
	public UITextField txtField;
	private string inputName=string.Empty;
	
	/// <summary>
	/// Runs when the nickname field commits. Scores are posted under the entered name only when the
	/// network is reachable; otherwise the error panel opens.
	/// </summary>
	void MyCommitDelegate( IKeyFocusable field )
	{
		if(isNetworkOK())
		{
			// Content over 6 characters once trimmed is cut to its first 5 (e.g. "abcdefgh" becomes
			// "abcde"). Content of 6 or fewer is only trimmed.
			if (field.Content.Trim().Length > 6) {
				inputName=field.Content.Trim().Substring (0,5);
			}
			else
			{
				inputName=field.Content.Trim();
			}
			StartCoroutine(hc_.PostScores(inputName,Achievement.ChengjiuScore(),Achievement.WuJingScore()));
		}
		else
		{
			ErrorBringIn();
		}
	}
	//check if have network
	bool isNetworkOK()
	{
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			return false;
		}
		return true;
	}
	
	void Start () {
		
		// GetGift 0 means today's reward has not been taken, and 1 means it has; on a day other than
		// LastSignin (set at the claim and at quit) it is 0 again.
		if(!PlayerPrefs.HasKey("GetGift") || PlayerPrefs.GetInt("LastSignin") != System.DateTime.Now.Day)
			PlayerPrefs.SetInt("GetGift",0);
		//keyboard add event
		txtField.SetCommitDelegate( new EZKeyboardCommitDelegate(MyCommitDelegate) );
		
		if(PlayerPrefs.HasKey("SoundIndex"))
		{
			SoundIndex = PlayerPrefs.GetInt("SoundIndex");
		}
		else
		{
			// SoundIndex 0 means sound is on; every click sound in this class plays only when it
			// is 0.
			SoundIndex = 0;
			PlayerPrefs.SetInt("SoundIndex",0);
		}
		
		// draw calculate buttons that gift taking 
		for(i = 1; i < 9; i++)
		{
			DaySprite[i].DoAnim(0);
			Kelingqu[i].Hide(true);		
		}
		
		if(PlayerPrefs.GetInt("GetGift") == 0)
		{
			print("not signed");
			int DayCount = 0;
			if(PlayerPrefs.HasKey("SigninDays"))
			{
				DayCount = PlayerPrefs.GetInt("SigninDays");
			}
			
			//draw buttons
			if(DayCount == 0)
			{
				DaySprite[1].DoAnim(1);
				Kelingqu[1].Hide(false);			
			}
			else
			{
				DaySprite[DayCount].DoAnim(1);
				Kelingqu[DayCount].Hide(false);			
			}			
		}
		else
		{
			print("has signed");
			EncouragementPanel.Dismiss();
		}
		
	}
	
	void lingqujiangli()
	{
		if(SoundIndex == 0)
		{
			Click.audio.Play();
		}
		BlackPanel.BringIn();
		RewardPanel.BringIn();
		EncouragementPanel.Dismiss();
		ds.GetGift();
	// Set after the gift is granted so that the next Start the same day dismisses the reward panel
	// straight away.
	PlayerPrefs.SetInt("GetGift",1);
	PlayerPrefs.SetInt("LastSignin", System.DateTime.Now.Day);
	}
	
	void shangchuan()
	{
		print("shangchuan()");
		
		if(SoundIndex == 0)
		{
			Click.audio.Play();
		}
		
		// Without a stored nickname the player must enter one first, which needs the network.
		// After that, uploads go straight through and the leaderboard opens.
		if(!PlayerPrefs.HasKey("Nickname"))
		{
			print("no name");
			if(isNetworkOK())
			{
				InputPanel.BringIn();
			}
			else
			{
				ErrorBringIn();
			}
		}
		else
		{
			print("upload");
			StartCoroutine(hc_.PostScores(PlayerPrefs.GetString("Nickname"),Achievement.ChengjiuScore(),Achievement.WuJingScore()));
			uiCtrl.paihangbang();
		}
		
	}
	
	//Error page
	void ErrorBringIn()
	{
		NetErrorPanel.BringIn();
	}
	
	void ErrorDismiss()
	{
		if(SoundIndex == 0)
		{
			Click.audio.Play();
		}
		NetErrorPanel.Dismiss();
	}
	
	void DismissInputPanel()
	{
		InputPanel.Dismiss();
	}
	/// <summary>
	/// Reads the upload result: -1 unknown error, 0 nickname taken, 1 success. Only success stores
	/// the nickname; the other results show a message and close the panel after 1 second.
	/// </summary>
	void queding()
	{
		if(SoundIndex == 0)
		{
			Click.audio.Play();
		}
		if(HighScoreController.result==-1)
			{
				Nicheng.Text="未知错误";
				Invoke("DismissInputPanel",1);
			}
		if(HighScoreController.result==0)
		{
				Nicheng.Text="昵称已存在";
				Invoke("DismissInputPanel",1);
		}
		if(HighScoreController.result==1)
  		{
				Nicheng.Text="上传成功";
				InputPanel.Dismiss();
				PlayerPrefs.SetString("Nickname",inputName);
		}
		print ("result = "+HighScoreController.result);
	}
	void backtoMainMenu()
	{
		if(SoundIndex == 0)
		{
			Click.audio.Play();
		}
		BlackPanel.Dismiss();
		RewardPanel.Dismiss();
	}
}
