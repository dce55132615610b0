/*
 * Loading screen. Start picks one of two tip pairs by the parity of the stored level index, sets
 * Mode to 1, and loads the scene named by UICtrl.loadName asynchronously. MannualClick and
 * AutoClick can each start one more load, setting Mode to 1 or 0 first.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
	private int levelIndex;
	public PackedSprite LoadPic;
	public TextMesh text0;
	public TextMesh text1;
	AsyncOperation async;
	public string[] showStr;
	
	bool isAutoClick = false;
	bool isMannulClick = false;
	
	// Use this for initialization
	void Start () {
		levelIndex = PlayerPrefs.GetInt( "LI" );
		// Odd indices show the first tip pair; even ones, including 0 when LI is unset, show the
		// second.
		if( levelIndex % 2 == 1 ) {
			text0.text = "在兵工厂可以给机枪提升等级，大幅增加火力，";
		    text1.text = "更有酷炫的火焰喷射器等你改装坦克哟！";
		}
		else {
			text0.text = "在兵工厂可以购买空袭、地雷、护盾、修理包，";
		    text1.text = "帮你轻松应对各种险情，赶紧去体验吧！";
		}
		
		LoadPic = GameObject.Find( "LoadingPic" ).GetComponent<PackedSprite>();
		PlayerPrefs.SetInt( "Mode", 1 );
		StartCoroutine( loadScene() );
	}
	
	//手动点击
	void MannualClick() {
		if( isMannulClick == false ) {
			isMannulClick = true;
			PlayerPrefs.SetInt( "Mode", 1 );
			StartCoroutine( loadScene() );
		}
	}
	//自动点击
	void AutoClick() {
		if( isAutoClick == false ) {
			isAutoClick = true;
			PlayerPrefs.SetInt( "Mode", 0 );
			StartCoroutine( loadScene() );
		}
	}
	IEnumerator loadScene() {
		LoadPic.PlayAnim( 0 );
		if( EnemyConLevel.isRead != 1 ) {
			EnemyConLevel.isRead = 1; //已经读取了
		}
		// Frees unreferenced assets before the next scene loads.
		Resources.UnloadUnusedAssets();
		
		async = Application.LoadLevelAsync(UICtrl.loadName);
	    yield return async;
	}
	void ShowTip(int levelIndex) {
		
	}
}
