/*
 * Runs the level countdown and decides whether the level is won or lost when time runs out or a
 * kill goal is met. Start picks the level length from the stored level index, resets the stored
 * destruction counters and shows the starting minute. Update watches the two seconds sprites, and
 * each time they reach positions 5 and 9 together it starts LaterChange, which steps the minute
 * sprite down through originFen. Results go through PlayerMove, and isWin limits them to one call.
 */
using System.Collections;
using UnityEngine;


public class Daojishi : MonoBehaviour {
	private int LevelIndex;
    public SpriteText KillText;
    public bool DojishiResum;
	public PackedSprite Fen;//设置时间动态
	public PackedSprite Miao;//左侧倒计时
	public PackedSprite HMiao;//右侧倒计时
	public EnemyConLevel EnmCtrl;
	public PlayerMove MainCode;
	public float timer;
	/// <summary>
	/// Minutes still to step through after the current one; LaterChange lowers it, and the timeout
	/// check waits for it to reach 0.
	/// </summary>
	private int originFen;
	/// <summary>
	/// Cleared while paused so the seconds sprites are unpaused only once after resuming.
	/// </summary>
	private bool once;
	/// <summary>
	/// Set while LaterChange runs, so the 5/9 frames that last over several Updates start it only
	/// once.
	/// </summary>
	private bool change;
	/// <summary>
	/// Guards MainCode.Win and PlayerDead so this script calls at most one of them once.
	/// </summary>
	private bool isWin;

	private void Start () {
		LevelIndex = PlayerPrefs.GetInt("LI");
		// Copies winTime as it stands before the level override below.
		timer = EnmCtrl.winTime ;
		PlayerPrefs.SetInt("HouseCount", 0);//卧底建筑摧毁
		PlayerPrefs.SetInt("HuojianKill", 0);//火箭兵击毁
		PlayerPrefs.SetInt("FeijiKill", 0);//飞机击毁
		// Levels 10, 15, 19 and 22 run 240 seconds and every other level runs 300.
		if (LevelIndex != 10 && LevelIndex != 15 && LevelIndex != 19 && LevelIndex != 22) {

            EnmCtrl.winTime = 300f;
		}
		if (LevelIndex == 10 || LevelIndex == 15 || LevelIndex == 19 || LevelIndex == 22) {
			EnmCtrl.winTime = 240f;
		}
		// For 300 seconds this passes 5 and shows animation 4, and originFen starts at 4; for 240
		// seconds they are 3 and 3.
		SetDaojishi((int)(EnmCtrl.winTime/60));
		originFen = (int)(EnmCtrl.winTime/60)-1;//初始倒计时位置最大值为初始时间减1
	}
	private void Update () {
		// While paused, no kill text, goal or timeout check runs.
		if (PauseGameController.GetInstance().GetIsPaused()) {
			once = false;
			Miao.PauseAnim();
			HMiao.PauseAnim();
			return;
		}
        if (LevelIndex == 19) {
            KillText.Text = MainCode.KillEnemy + " / 60";
        }
		if (!PauseGameController.GetInstance().GetIsPaused() && !once) {
			once = true;
			Miao.UnpauseAnim();
			HMiao.UnpauseAnim();
		}
		// With originFen at 4, successive rollovers show the minute sprite 4, 3, 2, 1, then 0.
		if (Miao.GetCurAnim().GetCurPosition() == 5 && HMiao.GetCurAnim().GetCurPosition() == 9 && !change) {
			StartCoroutine(LaterChange());//每1分钟切换SetDaojishi动态
			change = true;
		}
		// Level 15 can be won early once HuojianKill reaches 50, as long as the clock has not run
		// out and the player is alive.
		if (originFen >= 0 && MainCode.myc.HP > 0 && LevelIndex == 15 && PlayerPrefs.GetInt("HuojianKill") >= 50 && !isWin) {
			isWin = true;
			MainCode.Win();
		}
        if (originFen >= 0 && MainCode.myc.HP > 0 && LevelIndex == 19 && MainCode.KillEnemy >= 60 && !isWin) {
            isWin = true;
            MainCode.Win();
        }
		// originFen is still 0 in this frame because LaterChange lowers it only after a one second
		// wait.
		if (originFen == 0 && Miao.GetCurAnim().GetCurPosition() == 5 && HMiao.GetCurAnim().GetCurPosition() == 9 && MainCode.myc.HP > 0) {//倒计时结束
			HMiao.GetCurAnim().SetCurrentFrame(0);//停止拉警报
			Miao.GetCurAnim().SetCurrentFrame(0);
			// Levels 7, 19 and 20 never win here, level 22 has its own rule below, and level 10 needs
			// at least 8 destroyed buildings, so without the goal it just sits at zero.
			if (LevelIndex != 7 && LevelIndex != 10 && LevelIndex != 19 && LevelIndex != 20 && LevelIndex != 22 && !isWin) {
				isWin = true;
				MainCode.Win();//除去第7关，第10关，第19关，第20关，第22关，其他关卡只要时间结束就胜利
			}
			if (LevelIndex == 10 && PlayerPrefs.GetInt("HouseCount") >= 8 && !isWin) {//第10关破坏超过8个卧底建筑物才胜利
				isWin = true;
				MainCode.Win();
			}
			// On level 22 the timeout always ends the level: 10 or more FeijiKill wins, and fewer
			// kills the player.
			if (LevelIndex == 22) {//第22关破坏10个以上飞机才胜利
				if(PlayerPrefs.GetInt("FeijiKill") >= 10 && !isWin){
					isWin = true;
					MainCode.Win();
				}else if(PlayerPrefs.GetInt("FeijiKill") < 10 && !isWin){
					isWin = true;
					MainCode.PlayerDead();//击毁数量不够则死亡
				}
			}
		}
	}

	public void SetDaojishi (float fen) {
        // fen counts minutes from 1 and the animation index is fen minus 1, so 4 minutes shows
        // animation 3.
        Fen.DoAnim((int)fen - 1);
	}
	IEnumerator LaterChange(){
        // Replays the current minute before the one second pause, then shows the lowered value
        // unless it went below 0.
        Fen.PlayAnim(originFen);
		yield return new WaitForSeconds(1.0f);
		originFen--;
		if(originFen >= 0){
            Fen.PlayAnim(originFen);
		}
		yield return new WaitForSeconds(1.0f);
		// Clearing change only after two seconds keeps the same 5/9 frames from starting a second
		// step.
		change = false;
	}
}
