/***********
描述：设置成就tab中内容信息
**************/
using UnityEngine;
public class AchievementController : MonoBehaviour{
	
	public SpriteText killCount;    // kill
	public SpriteText endlessScore; // most survive
	public SpriteText sjGetCount;   // crystal get
	public SpriteText sjCostCount;  // crystal cost
	public SpriteText propUseCount; // props use

	/// <summary>
	/// Copies each Achievement counter into its label as decimal text. Nothing else here updates
	/// the labels, so it must be called again after the counters change.
	/// </summary>
	public void RefreshAchievement()
	{

        killCount.Text    = Achievement.KillEnm().ToString();
        endlessScore.Text = Achievement.WuJingScore().ToString();
        sjGetCount.Text   = Achievement.GetCrs().ToString();
        sjCostCount.Text  = Achievement.Cost().ToString();
        propUseCount.Text = Achievement.PopUse().ToString();
	}
}
