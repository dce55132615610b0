/*
 * Runs a shop panel. Each buyN handler stores the chosen slot in index and its price in howMuch,
 * then highlights that slot. Buy later reads index and calls the Android activity's Pay method
 * with an amount and a product code. GetItem grants a bundle by adding to PlayerPrefs counters and
 * saving. The selection made by buyN must happen before Buy, because Buy reads nothing else.
 */
using UnityEngine;
using System.Collections.Generic;

public class PriceListener : MonoBehaviour {
	public TankAttribute TA;
	public int ID;
	public int howMuch;
	
	public SpriteText[] Infos = new SpriteText[7];
	public PackedSprite[] psBackgrounds = new PackedSprite[7];
	
	private int index;
	
	static Dictionary<string,int> dg;
	
	void ShowInfo(int id) {
	}
	
	// Use this for initialization
	void Start () {
		// Hides every info text at startup, so only a highlighted slot's text is ever shown.
		for( int i = 0; i < 10; i++ ) {
			Infos[i].Hide(true);
		}
	}
	/// <summary>
	/// Resets every slot to animation 0 with hidden info, then gives the chosen slot animation 1
	/// and shows its info; the parameter shadows the index field.
	/// </summary>
	void HighlightCurrentSelect( int index ) {
		for( int i = 0; i < 10; i++ ) {
			psBackgrounds[i].PlayAnim(0);
			Infos[i].Hide(true);
		}
		psBackgrounds[index].PlayAnim(1);
		Infos[index].Hide(false);
	}
	public void buy0() {
		index = 0;
		howMuch = 20;
		HighlightCurrentSelect(0);
	}
	public void buy1() {
		index = 1;
		howMuch = 50;
		HighlightCurrentSelect(1);
	}
	public void buy2() {
		index = 2;
		howMuch = 100;
		HighlightCurrentSelect(2);
	}
	public void buy3() {
		index = 3;
		howMuch = 150;
		HighlightCurrentSelect(3);
	}
	public void buy4() {
		index = 4;
		howMuch = 30;
		HighlightCurrentSelect(4);
	}
	public void buy5() {
		index = 5;
		howMuch = 200;
		HighlightCurrentSelect(5);
	}
	public void buy6() {
		index = 6;
		howMuch = 30;
		HighlightCurrentSelect(6);
	}
	public void buy7() {
		index = 7;
		howMuch = 30;
		HighlightCurrentSelect(7);
	}
	public void buy8() {
		index = 8;
		howMuch = 30;
		HighlightCurrentSelect(8);
	}
	public void buy9() {
		index = 9;
		howMuch = 30;
		HighlightCurrentSelect(9);
	}
	public void Buy() {
		string payID = string.Empty;
		// The amount sent is the slot index as a string, so slot 3 sends "3".
		string amount = string.Empty + index;
		// Slots 0, 1, 3 and 4 map to product codes; any other slot leaves payID empty.
		switch(index) {
			case 0:
				payID = "001";
				break;
			case 1:
				payID = "002";
				break;
			case 3:
				payID = "003";
				break;
			case 4:
				payID = "004";
				break;
			default:
				break;
		}
		
		
        // Reaches the current Android activity through UnityPlayer; the using blocks dispose both
        // JNI references after the call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // 3. call "Pay" method
            jo.Call("Pay", amount, payID);
        }
	}
	
	/// <summary>
	/// Each known id adds a fixed bundle and saves at once; unknown ids do nothing. For example, id
	/// "1" adds 30000 Crystal, 10 PN4, 20 PN2, and 5 each of PN3 and PN1.
	/// </summary>
	public void GetItem( string id ) {
		switch(id) {
		case "0": // +1w, 榴弹2, 导弹2, 喷火n, 喷火颜色
			PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") + 10000);
            PlayerPrefs.SetInt("PN4", PlayerPrefs.GetInt("PN4") + 5);
            PlayerPrefs.SetInt("PN2", PlayerPrefs.GetInt("PN2") + 5);
            PlayerPrefs.SetInt("PN3", PlayerPrefs.GetInt("PN3") + 2);
            PlayerPrefs.SetInt("PN1", PlayerPrefs.GetInt("PN1") + 2);
			PlayerPrefs.Save();
			break;
		case "1": // +3w, 榴弹, 导弹, 喷火n, 喷火颜色
			PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") + 30000);
            PlayerPrefs.SetInt("PN4", PlayerPrefs.GetInt("PN4") + 10);
            PlayerPrefs.SetInt("PN2", PlayerPrefs.GetInt("PN2") + 20);
            PlayerPrefs.SetInt("PN3", PlayerPrefs.GetInt("PN3") + 5);
            PlayerPrefs.SetInt("PN1", PlayerPrefs.GetInt("PN1") + 5);
			PlayerPrefs.Save();
			break;
		case "3": // +20w, 榴40弹, 导20弹, 喷火n, 喷火颜色
			PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") + 200000);
            PlayerPrefs.SetInt("PN4", PlayerPrefs.GetInt("PN4") + 40);
            PlayerPrefs.SetInt("PN2", PlayerPrefs.GetInt("PN2") + 40);
            PlayerPrefs.SetInt("PN3", PlayerPrefs.GetInt("PN3") + 20);
            PlayerPrefs.SetInt("PN1", PlayerPrefs.GetInt("PN1") + 20);
			PlayerPrefs.Save();
			break;
		case "4": // 关卡翻倍
			// Sets the value rather than adding to it, so repeating this id changes nothing
			// further.
			PlayerPrefs.SetInt("Beishu", 2);
			PlayerPrefs.Save();
			break;
		}
	}
}
