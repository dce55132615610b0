/*
 * Runs a menu scene in which doors, a main menu, a shop, a level picker and several side panels
 * take turns in front. Start reads saved settings, unlock flags and ranks from PlayerPrefs, draws
 * the level sprites and rank stars, and then plays an intro movie or returns straight to the four
 * main buttons. Each menu action closes the two door panels, brings in its own panel, records that
 * panel in frontPanel and dismisses the main buttons on staggered timers. The return actions later
 * dismiss whatever frontPanel holds. Update polls the two level lists' scroll positions to place
 * their arrow buttons, keeps the item frames in step with weaponLevel and turns keys or touch
 * swipes into item-page changes. GameStart saves the chosen level, sets the static loadName and
 * loads the "loading" scene.
 */
using System;
using System.Collections;
using UnityEngine;
public class UICtrl : MonoBehaviour {
	public PackedSprite[] Weapons1 = new PackedSprite[14];
	public PackedSprite[] Weapons2 = new PackedSprite[14];
	public PackedSprite[] Props1 = new PackedSprite[5];
	public PackedSprite[] Props2 = new PackedSprite[5];
	public PackedSprite[] Shuoming1 = new PackedSprite[14];
	public PackedSprite[] Shuoming2 = new PackedSprite[14];
	/// <summary>
	/// Levels read from the keys WL1 to WL9, indexed 1 to 9; index 0 is unused. A value above 0
	/// marks the item as owned, so its frame sprite (Kuang) shows state 1.
	/// </summary>
	public int[] weaponLevel = new int[7];
	public GameObject[] Props = new GameObject[4];
	public GameObject[] Weapons = new GameObject[10];
    /// <summary>
    /// Holds three star sprites per level: level n owns stars[3n-2] to stars[3n], so the 24 levels
    /// use indices 1 to 72. Start parks all of them, and ShowRankStar then raises the earned ones.
    /// </summary>
    public PackedSprite[] stars = new PackedSprite[25];
    public AchievementController ac;
	private int originCost;
	public HighScoreController hc;
    public UIScrollList ChengshiList;
    public Transform chengshiListTrs;
    public UIScrollList XueyuanList;
    public Transform xueyuanListTrs;
    public UIPanel AchPanel;
    public Transform Point;
    public Animation AchAnim;

    public AnimationClip PointBringIn;
    public AnimationClip PointBack;

    public UIPanel BlackPanel;
    public UIPanel KaijiPanel;
    public UIPanel InfoPanel;
    public UIPanel kaishiyouxiPanel;
    public UIPanel binggongchangPanel;
    public UIPanel gengduoyouxiPanel;
    public UIPanel bujizhanPanel;
    public Transform InfoBringInButton;
    public Transform InfoDismissButton;
    public Transform InfoPosition;
    public Transform InfoBackPosition;

    public UIPanel leftdoor;
    public UIPanel rightdoor;
    public PackedSprite doorflash1;
    public PackedSprite doorflash2;
    public PackedSprite doorflash3;
    public PackedSprite doorflash4;

    public PackedSprite InfoFlash;
	/// <summary>
	/// Set to 1 while the shop is open. Update reads swipe gestures only in that state.
	/// </summary>
	public int ShopIndex;
	public GameObject[] Item;
	public Transform ItemTop;
	public Transform ItemBottom;
	
	/// <summary>
	/// Screen-pixel y where an accepted swipe began. A value of 0 means no valid start, because an
	/// accepted start always lies above y 200.
	/// </summary>
	public float StartPoint;
	public float EndPoint;
	public float TouchPoint;

	public float Itemx;
	public float Itemy;
	public float Itemz;
	public Transform ItemT;
	public PackedSprite mainSmoke;
	public int PlayOnce;
	/// <summary>
	/// Unlock flags for levels 1 to 24, loaded from IU1 to IU24; 1 means unlocked. The value
	/// doubles as the animation index of the level's sprite, and LevelSelect uses index 2 for the
	/// highlighted level.
	/// </summary>
	public int[] isUnlock;
	
	public PackedSprite[] LevelSprite;
	/// <summary>
	/// The level chosen in the level picker. It stays 0 until LevelSelect accepts an unlocked
	/// level, and GameStart does nothing while it is 0.
	/// </summary>
	public int LevelIndex;
	
	/// <summary>
	/// Saved rank per level, from LR1 to LR24. It is passed to ShowRankStar as the number of stars
	/// to raise, 0 to 3.
	/// </summary>
	public int[] LevelRank;

	public PackedSprite[] IndexSprite;
	public PackedSprite[] LevelRankSprite;
	bool isMenuPlay;
	private UIPanel quitPanel;

    /// <summary>
    /// True once an item button has been pressed. While it is false, Update redraws every item
    /// frame each frame, which would overwrite the highlight that ItemButton gives the selected
    /// item.
    /// </summary>
    public bool isSelect;
    /// <summary>
    /// Current item page, numbered from 1. The list with ItemIndex 0 has pages 1 and 2, and the
    /// list with ItemIndex 1 has pages 1 to 3. ItemPos maps page n to IP[n-1].
    /// </summary>
    public int PanelIndex;
    public UIScrollList list1;
    public Transform list1Trs;
    public UIScrollList list2;
    public Transform list2Trs;
    /// <summary>
    /// next and pre latch which half of the first level list was last seen. Update therefore
    /// rewrites the arrow layout only on the frame the scroll position crosses 0.5, not on every
    /// frame.
    /// </summary>
    private bool next;
    private bool pre;
    /// <summary>
    /// The same latch pair as next and pre, for the second level list. xueyuanShown makes the
    /// one-time switch to that list in Update happen at most once.
    /// </summary>
    private bool xueyuanNext;
    private bool xueyuanPre;
    private bool xueyuanShown;
    private bool isPause;
    /// <summary>
    /// 1 while the info panel is open. Menu actions check it and call InfoDismiss before they move
    /// away.
    /// </summary>
    public int InfoPanelIndex;
    /// <summary>
    /// 0 only while the main menu is up. InfoBringIn is ignored in any other state, and
    /// backtoMainMenu, StM and InfoBringIn's caller paths set it back.
    /// </summary>
    public int MainMenuPanelIndex;
    public UIPanel MainMenuPanel;
    public UIPanel LevelSelectPanel;
    public UIPanel ShopPanel;
    public UIPanel SettingPanel;
    public UIPanel DepotPanel;
    public UIPanel CopyrightPanel;
    public UIPanel AboutusPanel;
    public UIPanel HelpPanel;
    public UIPanel Help1Panel;
    public UIPanel Help2Panel;
    public UIPanel Help3Panel;
    public int HelpIndex;
    public PackedSprite Shopdonghua;
    public UIPanel StDPanel;
    public PackedSprite[] dixing;
    /// <summary>
    /// The panel currently in front. backtoMainMenu, StM and help dismiss it, so each menu action
    /// must assign it before the player can return.
    /// </summary>
    private UIPanel frontPanel;
    /// <summary>
    /// Chooses which item list the shop shows. daoju sets 0, the list priced by fixed amounts and
    /// counted with the PN keys. jiti and binggongchang set 1, the list driven by weaponLevel and
    /// TA's level-up methods.
    /// </summary>
    public int ItemIndex;
    public PackedSprite[] propSprite;
    public PackedSprite[] weaponSprite;
    public Transform[] propshuoming;
    public Transform[] weaponshuoming;
    public Transform[] shuoming_front;
    public Transform[] shuoming_back;
    public SpriteText daojushuliang;
    public Transform ShengjiText;
    public Transform GoumaiText;
    public Transform BuyP;
    public Transform BuyOP;
    public TankAttribute TA;
    public SpriteText Crystal;
    public UIPanel grayPanel;
    public Material matGray;
    public GameObject soundMenu;
    public GameObject soundBringIn;
    public GameObject soundDismiss;
    public GameObject soundOpen;
    public GameObject soundClose;
    public GameObject soundButton;
    public Transform jianjie_front;
    public Transform jianjie_back;
    public Transform[] propjianjie;
    public Transform[] weaponjianjie;
    public Transform shuliang_front;
    public Transform shuliang;
    public GameObject ItemPanel;
    public SpriteText PriceText;
    /// <summary>
    /// Next-level price per item, indexed 1 to 9 like weaponLevel and filled by WeaponReset.
    /// </summary>
    public int[] WeaponPrice;
    public int Price;
    public int WeaponSelectLevel;
    public int WeaponSelectIndex;
    public int DaojuSelectIndex;
    public PackedSprite[] Kuang;
    public PackedSprite Jiesuo;
    public Transform jiesuoTrs;
    public int propNo;
    public SpriteText LevelText;
    private int Cost;
    public UIScrollList WeaponList;
    public UIPanel RankingListPanel;
    /// <summary>
    /// 0 means on and 1 means off, for both MusicIndex and SoundIndex. Sounds play only when
    /// SoundIndex is 0, and Update mutes the menu music while MusicIndex is 1.
    /// </summary>
    public int MusicIndex;
    public int SoundIndex;
    public PackedSprite MusicSprite;
    public PackedSprite SoundSprite;
    public GameObject soundDoorOpen;
    public GameObject soundDoorClose;
    public UIPanel DaojuItem;
    public Transform[] IP;
    public Transform ItemPanelPos;
    public Transform ButtonNext;
    public Transform ButtonNextChengshi;
    public Transform ButtonXueyuanToChengshi;
    public Transform ButtonPre;
    public Transform ButtonNextXueyuan;
    public Transform ButtonPreXueyuan;
    public Transform Achievement_button;
    public UIPanel AchievementPanel;
	
	void AWake(){
		if(Application.platform == RuntimePlatform.Android){
		}
	}
	void Start(){
		// Creates the first-run keys with default 0, so the GetInt calls below and in PlayVideo or
		// BackMainMenu read a defined value.
		if(!PlayerPrefs.HasKey("PlayOnce")){
			PlayerPrefs.SetInt("PlayOnce", 0);
		}
		
        // A missing MusicIndex key is written as 0 (music on). The field is then reloaded from
        // PlayerPrefs below in either case.
        if (PlayerPrefs.HasKey("MusicIndex"))
        {
			print("has MusicIndex");
        }
        else
        {
			print("has no MusicIndex");
            PlayerPrefs.SetInt("MusicIndex", 0);
            MusicIndex = 0;
        }
		
		
        if (PlayerPrefs.HasKey("SoundIndex"))
        {
			print("has SoundIndex");
        }
        else
        {
            PlayerPrefs.SetInt("SoundIndex", 0);
            SoundIndex = 0;
        }
        // Both toggles are reread from PlayerPrefs here, so values set earlier by MusicControl
        // take effect. The on/off sprites then show frame 0 or 1 to match.
        SoundIndex = PlayerPrefs.GetInt("SoundIndex");
        MusicIndex = PlayerPrefs.GetInt("MusicIndex");
        SoundSprite.DoAnim(SoundIndex);
        MusicSprite.DoAnim(MusicIndex);
		print("soundIndex = "+SoundIndex);
		print("musicIndex = "+MusicIndex);
		
	    // GameObject.Find returns null when no object is named "_QuitPanel", and GetComponent on
	    // null then throws, so the scene must contain that object.
	    quitPanel = GameObject.Find("_QuitPanel").GetComponent<UIPanel>();
        if (!PlayerPrefs.HasKey("ShopOnce"))
        {
            PlayerPrefs.SetInt("ShopOnce", 0);
        }
        if (!PlayerPrefs.HasKey("isEnterShop"))
        {
            PlayerPrefs.SetInt("isEnterShop", 0);
        }

        // The second list's back button and next button start without colliders. TurnXueyuan and
        // the second-list branches in Update enable them.
        ButtonXueyuanToChengshi.collider.enabled = false;
        ButtonNextXueyuan.collider.enabled = false;

        Jiesuo.DoAnim(0);

        // Starting this latch as true keeps Update's "second list below half" branch from firing
        // on the first frame, so ButtonNextXueyuan does not get its collider until the second list
        // is actually entered.
        xueyuanNext = true;

        // LI is reset to 0 here, so the LevelIndex read from it below is 0 and the level picker
        // starts with nothing chosen.
        PlayerPrefs.SetInt("LI", 0);

        PauseGameController.GetInstance().SetCurrentLevel(0);
        // The running total of crystals spent is copied to OriginCost before any purchase in this
        // scene adds to Cost.
        originCost = PlayerPrefs.GetInt("Cost");
        PlayerPrefs.SetInt("OriginCost", originCost);
		
		// Sets the starting depths: ButtonPre parked at z 500, list1 in front and list2 parked at
		// z 500. jiti and daoju later swap list1 and list2 the same way.
		ButtonPre.localPosition = new Vector3(ButtonPre.localPosition.x, ButtonPre.localPosition.y, 500f);
		list1Trs.localPosition = new Vector3(list1Trs.localPosition.x, list1Trs.localPosition.y, 20.09169f);
		list2Trs.localPosition = new Vector3(list2Trs.localPosition.x, list2Trs.localPosition.y, 500f);
		
		// These flags let another scene open the shop or the depot directly. The Direct coroutines
		// wait 0.1 s, open the panel and then clear the flag.
		if(PlayerPrefs.GetInt("isEnterStore") == 1){
			StartCoroutine(DirectBinggongchang());
		}
		
		if(PlayerPrefs.GetInt("isEnterShop") == 1){
			StartCoroutine(DirectShop());
		}
		
		LevelText.Text = string.Empty;
        TA.HideShengji();

        // Parks all 72 star sprites, three for each of levels 1 to 24. ShowRankStar later raises
        // the earned ones for unlocked levels.
        for (int m = 1; m < 73; m++)
        {
            stars[m].transform.localPosition = new Vector3(stars[m].transform.localPosition.x, stars[m].transform.localPosition.y, 500f);
        }
        chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 0.05f);
        xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 500f);
		
        // Back mirrors PlayOnce. A returning player (1) gets the menu music started here, while a
        // first run starts it in PlayVideo after the movie.
        if (PlayerPrefs.GetInt("PlayOnce") == 1)
        {
            PlayerPrefs.SetInt("Back", 1);
        }
        else 
        {
            PlayerPrefs.SetInt("Back", 0);
        }

        // isMenuPlay keeps this start from repeating, and MusicIndex must be 0, meaning music is
        // on.
        if (PlayerPrefs.GetInt("Back") == 1 && isMenuPlay == false&&MusicIndex == 0)
        {
            isMenuPlay = true;
            soundMenu.audio.Play();
        }
        isSelect = false;

	
		
        PriceText.Text = string.Empty;
		
        LevelIndex = PlayerPrefs.GetInt("LI");
		
        // Registers the two clips under the names AchDismiss plays ("Back") and that AchBringIn
        // looks up ("BringIn").
        AchAnim.AddClip(PointBringIn, "BringIn");
        AchAnim.AddClip(PointBack, "Back");
		
		PanelIndex = 1;

        // The outer loop loads IU and LR for level i. The inner loop redraws the stars of every
        // level flagged as unlocked so far; on its last pass (i = 24) all 24 entries are loaded.
        for (int i = 1; i < 25; i++)
        {
            isUnlock[i] = PlayerPrefs.GetInt("IU" + i.ToString());
            LevelRank[i] = PlayerPrefs.GetInt("LR" + i.ToString());

            for (int j = 1; j < 25; j++)
            {
                // Level 1 is forced unlocked whatever IU1 holds.
                isUnlock[1] = 1;
                if (isUnlock[j] == 1)
                {
                    ShowRankStar(LevelRank[j], j);
                }
            }
            LevelSprite[i].DoAnim(isUnlock[i]);
            IndexSprite[i].DoAnim(isUnlock[i]);

            // Levels 10 to 24 have an extra child sprite under the index sprite, which must show
            // the same unlock frame.
            if (i >= 10 && i <= 24)
            {
                IndexSprite[i].transform.GetChild(0).GetComponent<PackedSprite>().DoAnim(isUnlock[i]);
            }

        }
		
        ShopIndex = 0;
        HelpIndex = 0;
        // Only dixing[0] stays visible at start. chengshi, huoshan, xueyuan and jidi each show
        // exactly one of the four.
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);
		
        InfoPanelIndex = 0;
        MainMenuPanelIndex = 0;
		
        PlayOnce = PlayerPrefs.GetInt("PlayOnce");
        // PlayOnce 0 plays the intro movie before showing the menu; any other value goes straight
        // to BackMainMenu.
        if (PlayOnce == 0)
        {
            StartCoroutine(PlayVideo());
        }
        else
        {
            StartCoroutine(BackMainMenu());
        }

	}

    /// <summary>
    /// Uses JNI to get the current Android activity from UnityPlayer and call its Java method
    /// exitGame. The using blocks dispose the local Java references, and the call only works in an
    /// Android player.
    /// </summary>
    void Exit()
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("exitGame");
            }
        }
    }

    /// <summary>
    /// Performs the same exitGame call as Exit, for use as a public handler.
    /// </summary>
    public void ButtonEventQuit()
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("exitGame");
            }
        }

    }

    /// <summary>
    /// Closes the quit prompt and clears the Escape latch, so the next Escape press sets isPause
    /// again.
    /// </summary>
    public void ButtonEventNotQuit()
    {

        quitPanel.Dismiss();
		isPause = false;
    }
	
	void Update(){
		// Applies MusicIndex every frame. Toggles written elsewhere only need to change the field
		// for the menu music to follow.
		if(MusicIndex == 1 && soundMenu.audio.mute == false){
			soundMenu.audio.mute = true;
		}
		
		if(MusicIndex == 0 && soundMenu.audio.mute == true){
			soundMenu.audio.mute = false;
		}
		
        // Escape only sets isPause here, and ButtonEventNotQuit clears it.
        if (Input.GetKey(KeyCode.Escape)&&isPause == false)
        {
			isPause = true;
        }
        // When the first level list scrolls past halfway, pre latches. ButtonNext is parked while
        // ButtonNextChengshi and ButtonPre come forward. For example, ScrollPosition 0.7 with pre
        // false runs this branch once; it clears next so that the branch below fires once when the
        // position drops back under 0.5.
        if (ChengshiList.ScrollPosition >= 0.5f && pre == false)
        {
            pre = true;
            next = false;
            ButtonNext.localPosition = new Vector3(ButtonNext.localPosition.x, ButtonNext.localPosition.y, 500f);
            ButtonNextChengshi.localPosition = new Vector3(ButtonNextChengshi.localPosition.x, ButtonNextChengshi.localPosition.y, 0f);
            ButtonPre.localPosition = new Vector3(ButtonPre.localPosition.x, ButtonPre.localPosition.y, 0f);
            ButtonNextXueyuan.localPosition = new Vector3(ButtonNextXueyuan.localPosition.x, ButtonNextXueyuan.localPosition.y, 500f);
            ButtonNextXueyuan.collider.enabled = false;
            ButtonPreXueyuan.localPosition = new Vector3(ButtonPreXueyuan.localPosition.x, ButtonPreXueyuan.localPosition.y, 500f);
            ButtonPreXueyuan.collider.enabled = false;
        }
        // Mirrors the branch above for the first half of the first list: ButtonNext comes forward
        // and the second list's arrows lose their colliders.
        if (ChengshiList.ScrollPosition < 0.5f && next == false)
        {
            next = true;
            pre = false;
            ButtonNext.localPosition = new Vector3(ButtonNext.localPosition.x, ButtonNext.localPosition.y, 0f);
            ButtonNextChengshi.localPosition = new Vector3(ButtonNextChengshi.localPosition.x, ButtonNextChengshi.localPosition.y, 500f);
            ButtonPre.localPosition = new Vector3(ButtonPre.localPosition.x, ButtonPre.localPosition.y, 500f);
            ButtonNextXueyuan.localPosition = new Vector3(ButtonNextXueyuan.localPosition.x, ButtonNextXueyuan.localPosition.y, 500f);
            ButtonNextXueyuan.collider.enabled = false;
            ButtonPreXueyuan.localPosition = new Vector3(ButtonPreXueyuan.localPosition.x, ButtonPreXueyuan.localPosition.y, 500f);
            ButtonPreXueyuan.collider.enabled = false;
        }


        // A level above 12 (the last one played, or a selected one) swaps in the second list once,
        // while that list is still at its hidden depth (z above 0.5); the player may then turn back
        // to the first list.
        if (LevelIndex > 12 && !xueyuanShown)
        {
            xueyuanShown = true;
            if (xueyuanListTrs.position.z > 0.5f)
            {
                // Inside this branch LevelIndex is at least 13, so only 13 sets this flag.
                if (LevelIndex == 12 || LevelIndex == 13)
                {
                    isUnlock[13] = 1;
                }
                chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 500f);
                xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 0.05f);
            }


        }

        // When the second list scrolls past halfway, only ButtonPreXueyuan stays active and the
        // button back to the first list is parked. The latch pair works like next and pre.
        if (XueyuanList.ScrollPosition >= 0.5f && xueyuanPre == false)
        {
            xueyuanPre = true;
            xueyuanNext = false;
            ButtonNext.localPosition = new Vector3(ButtonNext.localPosition.x, ButtonNext.localPosition.y, 500f);
            ButtonPre.localPosition = new Vector3(ButtonPre.localPosition.x, ButtonPre.localPosition.y, 500f);
            ButtonNextXueyuan.localPosition = new Vector3(ButtonNextXueyuan.localPosition.x, ButtonNextXueyuan.localPosition.y, 500f);
            ButtonNextXueyuan.collider.enabled = false;
            ButtonPreXueyuan.localPosition = new Vector3(ButtonPreXueyuan.localPosition.x, ButtonPreXueyuan.localPosition.y, 0f);
            ButtonPreXueyuan.collider.enabled = true;

            ButtonXueyuanToChengshi.localPosition = new Vector3(ButtonXueyuanToChengshi.localPosition.x, ButtonXueyuanToChengshi.localPosition.y, 500f);
        }
        // In the first half of the second list, ButtonNextXueyuan comes forward with its collider
        // enabled and the previous arrow is parked.
        if (XueyuanList.ScrollPosition < 0.5f && xueyuanNext == false)
        {
            xueyuanNext = true;
            xueyuanPre = false;
            ButtonNext.localPosition = new Vector3(ButtonNext.localPosition.x, ButtonNext.localPosition.y, 500f);
            ButtonNextXueyuan.localPosition = new Vector3(ButtonNextXueyuan.localPosition.x, ButtonNextXueyuan.localPosition.y, 0f);
            ButtonNextXueyuan.collider.enabled = true;
            ButtonPre.localPosition = new Vector3(ButtonPre.localPosition.x, ButtonPre.localPosition.y, 500f);
            ButtonPreXueyuan.localPosition = new Vector3(ButtonPreXueyuan.localPosition.x, ButtonPreXueyuan.localPosition.y, 500f);
            ButtonPreXueyuan.collider.enabled = false;
        }
        // With no selection, frames are reset every frame. The ItemIndex 0 list always shows state
        // 0, while the other list shows state 1 for owned entries, for example weaponLevel[3] = 2
        // gives Kuang[3] frame 1.
        if (!isSelect)
        {
            if (ItemIndex == 0)
            {
                for (int i = 1; i < 10; i++)
                {
                    Kuang[i].DoAnim(0);
                }
            }
            if (ItemIndex == 1)
            {
                for (int i = 1; i < 10; i++)
                {
                    Kuang[i].DoAnim(0);
                    if (weaponLevel[i] > 0)
                    {
                        Kuang[i].DoAnim(1);

                    }
                }
            }
        }

        // Only items whose y lies strictly between ItemTop and ItemBottom stay active. This is
        // rechecked every frame, so items are turned on and off as the list moves.
        foreach (GameObject item in Item)
        {
            if (item.transform.position.y < ItemTop.position.y && item.transform.position.y > ItemBottom.position.y)
            {
                item.SetActive(true);
            }
            else
            {
                item.SetActive(false);
            }
        }
        // Keyboard paging: A moves forward and S moves back. The ItemIndex 0 list stops at page 2
        // and the other list at page 3. ItemPos moves the panel to the new page after the
        // transition.
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (ItemIndex == 0 && PanelIndex == 1)
            {
                PanelIndex = 2;
                DaojuItemBringIn();
                StartCoroutine(ItemPos());
            }
            if (ItemIndex == 1 && PanelIndex < 3)
            {
                PanelIndex += 1;
                DaojuItemBringIn();
                StartCoroutine(ItemPos());
            }
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            if (ItemIndex == 0 && PanelIndex == 2)
            {
                PanelIndex = 1;
                DaojuItemDismiss();
                StartCoroutine(ItemPos());
            }
            if (ItemIndex == 1 && PanelIndex > 1)
            {
                PanelIndex -= 1;
                DaojuItemDismiss();
                StartCoroutine(ItemPos());
            }
        }



        // Swipe paging is read only while the shop is open. A touch start is accepted only inside
        // x 100 to 400 and y 200 to 400 screen pixels.
        if (ShopIndex == 1)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (Input.GetTouch(0).position.x > 100f && Input.GetTouch(0).position.x < 400f)
                    {
                        if (Input.GetTouch(0).position.y > 200f && Input.GetTouch(0).position.y < 400f)
                        {
                            StartPoint = Input.GetTouch(0).position.y;
                        }
                    }
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended&&StartPoint>0f)
                {
                    EndPoint = Input.GetTouch(0).position.y;
					
                    // A lift more than 50 px above the start moves to the next page, and one more
                    // than 50 px below moves back. For example, start 250 and end 320 gives +70,
                    // so PanelIndex 1 becomes 2.
                    if (EndPoint - StartPoint > 50f)
                    {
                        if (ItemIndex == 0 && PanelIndex == 1)
                        {
                            PanelIndex = 2;
                            DaojuItemBringIn();
                            StartCoroutine(ItemPos());
                        }
                        if (ItemIndex == 1 && PanelIndex < 3)
                        {
                            PanelIndex += 1;
                            DaojuItemBringIn();
                            StartCoroutine(ItemPos());
                        }
                    }

                    if (StartPoint - EndPoint > 50f)
                    {
                        if (ItemIndex == 0 && PanelIndex == 2)
                        {
                            PanelIndex = 1;
                            DaojuItemDismiss();
                            StartCoroutine(ItemPos());
                        }
                        if (ItemIndex == 1 && PanelIndex > 1)
                        {
                            PanelIndex -= 1;
                            DaojuItemDismiss();
                            StartCoroutine(ItemPos());
                        }
                    }
                    // Every completed swipe samples ItemT's position one second later. StartPoint
                    // is then zeroed, so a new in-bounds touch start is needed before the next
                    // lift counts.
                    StartCoroutine(ItemyUpdate());
                    StartPoint = 0f;
                }
            }
		}
	}


	/// <summary>
	/// Waits out the 0.35 s page transition, then snaps ItemPanelPos to the page's anchor. Page 3
	/// uses IP[2]. PanelIndex is read after the wait, so rapid paging ends on the latest page.
	/// </summary>
	IEnumerator ItemPos(){
		
		yield return new WaitForSeconds(0.35f);
		ItemPanelPos.position = new Vector3(IP[PanelIndex-1].position.x,IP[PanelIndex-1].position.y,IP[PanelIndex-1].position.z);
	}
	
	/// <summary>
	/// Caches ItemT's world position one second after a swipe into Itemx, Itemy and Itemz, the same
	/// fields ShopStart fills.
	/// </summary>
	IEnumerator ItemyUpdate(){
		yield return new WaitForSeconds(1f);
		Itemx = ItemT.position.x;
		Itemy = ItemT.position.y;
		Itemz = ItemT.position.z;
	}

	/// <summary>
	/// Dismisses the four main buttons at once, then after 0.1 s runs BackMainMenu, which brings
	/// them back in.
	/// </summary>
	IEnumerator MoreGameReturn(){

        StartCoroutine(PanelDismiss1(bujizhanPanel));
        StartCoroutine(PanelDismiss1(binggongchangPanel));
        StartCoroutine(PanelDismiss1(kaishiyouxiPanel));
        StartCoroutine(PanelDismiss1(gengduoyouxiPanel));

		yield return new WaitForSeconds(0.1f);

        StartCoroutine(BackMainMenu());
	}
	
    /// <summary>
    /// Opens the info panel only from the main menu (MainMenuPanelIndex 0). AfterBringIn then swaps
    /// the open and close buttons.
    /// </summary>
    void InfoBringIn()
    {
        if(MainMenuPanelIndex == 0){
	        InfoPanelIndex = 1;
	        InfoPanel.BringIn();
            if (SoundIndex == 0)
            {
                soundOpen.audio.Play();
            }

            StartCoroutine(AfterBringIn());
        }
    }

    void InfoDismiss()
    {
        InfoPanelIndex = 0;
        InfoPanel.Dismiss();
        if (SoundIndex == 0)
        {
            soundClose.audio.Play();
        }

        StartCoroutine(AfterDismiss());
    }


    /// <summary>
    /// After 0.2 s the close button moves to InfoPosition and the open button to InfoBackPosition,
    /// so only one of them sits in the visible slot. The flash plays 0.2 s later.
    /// </summary>
    IEnumerator AfterBringIn()
    {
        yield return new WaitForSeconds(0.2f);

        InfoDismissButton.position = new Vector3(InfoPosition.position.x, InfoPosition.position.y, InfoPosition.position.z);
        InfoBringInButton.position = new Vector3(InfoBackPosition.position.x, InfoBackPosition.position.y, InfoBackPosition.position.z);
        yield return new WaitForSeconds(0.2f);
        InfoFlash.DoAnim(0);
    }

    /// <summary>
    /// Reverses AfterBringIn's swap, putting the open button back in the visible slot.
    /// </summary>
    IEnumerator AfterDismiss()
    {
        yield return new WaitForSeconds(0.2f);
        InfoBringInButton.position = new Vector3(InfoPosition.position.x, InfoPosition.position.y, InfoPosition.position.z);
        InfoDismissButton.position = new Vector3(InfoBackPosition.position.x, InfoBackPosition.position.y, InfoBackPosition.position.z);
    }
	
    /// <summary>
    /// Leaves the main menu for the level picker.
    /// </summary>
    void kaishiyouxi()
    {

        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        // Writes TA's current levels to WL1 to WL9. WL2 is rewritten with its own stored value,
        // and TA's flamethrower level is loaded from it instead.
        PlayerPrefs.SetInt("WL1", TA.MachinegunLevel);
        PlayerPrefs.SetInt("WL2", PlayerPrefs.GetInt("WL2"));
		TA.FlamethrowerLevel = PlayerPrefs.GetInt("WL2");
        PlayerPrefs.SetInt("WL3", TA.CannonLevel);
        PlayerPrefs.SetInt("WL4", TA.CanisterLevel);
        PlayerPrefs.SetInt("WL5", TA.BounceLevel);
        PlayerPrefs.SetInt("WL6", TA.LaserLevel);


        PlayerPrefs.SetInt("WL7", TA.DamaLevel);
        PlayerPrefs.SetInt("WL8", TA.HPLevel);
        PlayerPrefs.SetInt("WL9", TA.SpeedLevel);
        // Stores the multipliers looked up by level, so each of the three Rate arrays must have an
        // entry at the current level index.
        PlayerPrefs.SetFloat("Dama", TA.Rate_Dama_array[TA.DamaLevel]);
        PlayerPrefs.SetFloat("HP", TA.Rate_HP_array[TA.HPLevel]);
        PlayerPrefs.SetFloat("Speed", TA.Rate_Speed_array[TA.SpeedLevel]);
		
		StartCoroutine(AchDismiss());

        for (int i = 1; i < 25; i++)
        {
            LevelSprite[i].DoAnim(isUnlock[i]);
        }
        // Clearing LevelIndex means GameStart does nothing until LevelSelect picks an unlocked
        // level.
        LevelIndex = 0;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);

        frontPanel = LevelSelectPanel;
        guanmen();
        LevelSelectPanel.BringIn();
        MainMenuPanel.Dismiss();
        MainMenuPanelIndex = 1;
        MainMenuPanelIndex = 1;
        if (InfoPanelIndex == 1)
        {
            InfoDismiss();
        }

        // The other three main buttons leave at 0, 0.2 and 0.4 s. The pressed button leaves last,
        // after 2 s. binggongchang and bujizhan use the same pattern.
        StartCoroutine(PanelDismiss1(bujizhanPanel));
        StartCoroutine(PanelDismiss2(gengduoyouxiPanel));
        StartCoroutine(PanelDismiss3(binggongchangPanel));
        StartCoroutine(ButtonDismiss(kaishiyouxiPanel));

    }

    /// <summary>
    /// Each of the nine items gets the price of its next level while its level is below 10; at 10
    /// the price keeps its previous value. For example, MachinegunLevel 3 reads
    /// Price_machinegun_array[4]. The price arrays therefore need at least 11 entries.
    /// </summary>
    public void WeaponReset()
    {
        if (TA.MachinegunLevel < 10)
        {
            WeaponPrice[1] = TA.Price_machinegun_array[TA.MachinegunLevel + 1];
        }
        if (TA.FlamethrowerLevel < 10)
        {
            WeaponPrice[2] = TA.Price_flamethrower_array[TA.FlamethrowerLevel + 1];
        }

        if (TA.CannonLevel < 10)
        {
            WeaponPrice[3] = TA.Price_cannon_array[TA.CannonLevel + 1];
        }
        if (TA.CanisterLevel < 10)
        {
            WeaponPrice[4] = TA.Price_canister_array[TA.CanisterLevel + 1];
        }
        if (TA.BounceLevel < 10)
        {
            WeaponPrice[5] = TA.Price_bounce_array[TA.BounceLevel + 1];
        }
        if (TA.LaserLevel < 10)
        {
            WeaponPrice[6] = TA.Price_laser_array[TA.LaserLevel + 1];
        }

        if (TA.DamaLevel < 10)
        {
            WeaponPrice[7] = TA.Price_Dama_array[TA.DamaLevel + 1];
        }
        if (TA.HPLevel < 10)
        {
            WeaponPrice[8] = TA.Price_HP_array[TA.HPLevel + 1];
        }
        if (TA.SpeedLevel < 10)
        {
            WeaponPrice[9] = TA.Price_Speed_array[TA.SpeedLevel + 1];
        }

        for (int i = 1; i < 10; i++)
        {
			
            weaponLevel[i] = PlayerPrefs.GetInt("WL" + i.ToString());

        }
		// Item 1 is always treated as owned, even with WL1 unset.
		if(weaponLevel[1] == 0){
			weaponLevel[1] = 1;
		}
        // Only runs when the shop is on the ItemIndex 1 list. With no selection both action labels
        // are parked at BuyOP. Otherwise the ShengjiText label shows, except for items 1 to 6 at
        // level 0, where GoumaiText shows instead; items 7 to 9 always show ShengjiText.
        if (ItemIndex == 1)
        {
            if (WeaponSelectIndex == 0)
            {
                LevelText.Text = string.Empty;

                ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
                GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
            }
            else
            {
                WeaponSelectLevel = weaponLevel[WeaponSelectIndex];
                GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
                ShengjiText.position = new Vector3(BuyP.position.x, BuyP.position.y, BuyP.position.z);
                if (WeaponSelectIndex < 7 && WeaponSelectLevel == 0)
                {
                    ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
                    GoumaiText.position = new Vector3(BuyP.position.x, BuyP.position.y, BuyP.position.z);
                }

                PriceText.Text = WeaponPrice[WeaponSelectIndex].ToString();
            }
        }

        Crystal.Text = TA.Crystal.ToString();
    }

    /// <summary>
    /// Resets the _Center vector of the gray material to all zeros.
    /// </summary>
    void HoleTransparent()
    {
        matGray.SetVector("_Center", new Vector4(0, 0, 0, 0));

    }

    void ShowTips()
    { }

    /// <summary>
    /// Dismisses the first-visit gray panel seven seconds after binggongchang brings it in.
    /// </summary>
    IEnumerator DismissGrayPanel()
    {
        yield return new WaitForSeconds(7f);
        grayPanel.Dismiss();

    }

    /// <summary>
    /// Opens the shop on the ItemIndex 1 list.
    /// </summary>
    void binggongchang()
    {
        TA.Refresh();
        // The gray panel appears only on the first shop visit. ShopOnce is set to 1 right after,
        // whether or not it was shown.
        if (PlayerPrefs.GetInt("ShopOnce") == 0)
        {
            grayPanel.BringIn();

            StartCoroutine(DismissGrayPanel());
        }
        PlayerPrefs.SetInt("ShopOnce", 1);

        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }
        isSelect = false;
        // Jiesuo is rewritten on every pass, so its final frame comes from item 9 alone: 0 if
        // weaponLevel[9] > 0, otherwise 1.
        for (int i = 1; i < 10; i++)
        {
            Kuang[i].DoAnim(0);
            Jiesuo.DoAnim(1);
            if (weaponLevel[i] > 0)
            {

                Kuang[i].DoAnim(1);
                Jiesuo.DoAnim(0);
            }
        }
        WeaponSelectLevel = 0;
        WeaponSelectIndex = 0;
        DaojuSelectIndex = 0;
        // WeaponReset runs before ItemIndex is set to 1 below, so its selection branch only runs
        // if the list was already at 1. With WeaponSelectIndex 0 it would only park the labels
        // anyway.
        WeaponReset();
        
		StartCoroutine(AchDismiss());
		
        daojushuliang.Text = "0";
        shuliang.position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
        ItemIndex = 1;

        // ShopIndex 1 turns on swipe paging in Update.
        ShopIndex = 1;
        guanmen();
        MainMenuPanel.Dismiss();
        ShopPanel.BringIn();
        frontPanel = ShopPanel;
        MainMenuPanelIndex = 1;

        if (InfoPanelIndex == 1)
        {
            InfoDismiss();
        }

        
        StartCoroutine(PanelDismiss1(bujizhanPanel));
        StartCoroutine(PanelDismiss2(gengduoyouxiPanel));
        StartCoroutine(PanelDismiss3(kaishiyouxiPanel));
        StartCoroutine(ButtonDismiss(binggongchangPanel));


        // ShopStart plays the shop animation after the doors finish.
        StartCoroutine(ShopStart());

    }

    /// <summary>
    /// x is the 1-based item index for the current list, and isSelect stops Update from clearing
    /// the highlight.
    /// </summary>
    void ItemButton(int x)
    {
		print("itemindex = "+ItemIndex);
		print("x = "+x);
        isSelect = true;
        // On the ItemIndex 0 list only items 1 to 4 respond. Their displayed prices match what
        // wuqishengji deducts: 1 costs 1000, 2 costs 100, and 3 and 4 cost 500 each.
        if (ItemIndex == 0 && x < 5)
        {
            if (x != 1)
            {
                TA.HideShengji();
            }
            if (x == 1)
            {
                PriceText.Text = "1000";
            }
            if (x == 2)
            {
                PriceText.Text = "100";
            }
            if (x == 3)
            {
                PriceText.Text = "500";
            }
			

            if (x == 4)
            {
                PriceText.Text = "500";
            }
			
            for (int i = 1; i < 10; i++)
            {
                Kuang[i].DoAnim(0);
            }
			
            Kuang[x].DoAnim(2);
			
            DaojuSelectIndex = x;
            ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
            GoumaiText.position = new Vector3(BuyP.position.x, BuyP.position.y, BuyP.position.z);

            for (int i = 0; i < 4; i++)
            {
                propjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
                
            }
            
			
			
            // The owned count comes from PN1 to PN4. The description at propjianjie[x-1] is
            // brought to the front after all four are sent back.
            propNo = PlayerPrefs.GetInt("PN" + x.ToString());
            daojushuliang.Text = propNo.ToString();
            propjianjie[x - 1].position = new Vector3(jianjie_front.position.x, jianjie_front.position.y, jianjie_front.position.z);
        }
			
        // Frames are redrawn first. The selected item then gets frame 2, or frame 3 if owned.
        if (ItemIndex == 1)
        {
            for (int i = 1; i < 10; i++)
            {
                TA.HideShengji();
                Kuang[i].DoAnim(0);
                if (weaponLevel[i] > 0)
                {
                    Kuang[i].DoAnim(1);
                }
            }
            Kuang[x].DoAnim(2);
            if (weaponLevel[x] > 0)
            {
                Jiesuo.DoAnim(0);
                Kuang[x].DoAnim(3);
            }
            // Unowned items 1 to 6 show the Jiesuo frame 1 and a blank level label.
            if (weaponLevel[x] == 0 && x < 7)
            {
                Jiesuo.DoAnim(1);
                LevelText.Text = string.Empty;
            }
            WeaponSelectIndex = x;
            // The level is read from PlayerPrefs, not from weaponLevel. Above 9, TA.AppearShengji
            // is called. Otherwise, if Jiesuo is on frame 0, the label shows the next level; for
            // example WL3 = 4 gives "Level:5".
            int level = PlayerPrefs.GetInt("WL" + WeaponSelectIndex);
            if (level > 9)
            {

                TA.AppearShengji();

            }
            else if (level >= 0 && Jiesuo.GetCurAnim().index == 0)
            {
                LevelText.Text = "Level:" + (level + 1).ToString();
            }

            GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
            WeaponSelectLevel = weaponLevel[x];
            // Items 7 to 9 never show Jiesuo frame 1, and only items 1 to 6 at level 0 swap to
            // GoumaiText.
            if (x < 7)
            {
                if (WeaponSelectLevel == 0)
                {
                    ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
                    GoumaiText.position = new Vector3(BuyP.position.x, BuyP.position.y, BuyP.position.z);
                }
            }
            else
            {
                Jiesuo.DoAnim(0);
            }

            PriceText.Text = WeaponPrice[x].ToString();
			
			

            for (int i = 0; i < 9; i++)
            {
                weaponjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
            }

            weaponjianjie[x - 1].position = new Vector3(jianjie_front.position.x, jianjie_front.position.y, jianjie_front.position.z);
        }

    }

	
    /// <summary>
    /// Buy or level-up action for the current selection.
    /// </summary>
    void wuqishengji()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        // Each item on the ItemIndex 0 list is checked twice, first for too few crystals and then
        // for enough. Crystal only changes in the second check, so exactly one branch runs. A
        // shortfall brings in TA's MoreCrystalPanel and BlockPanel; only items 1 and 4 also play
        // the bring-in sound.
        if (ItemIndex == 0)
        {
            if (DaojuSelectIndex == 1 && TA.Crystal < 1000)
            {
                TA.MoreCrystalPanel.BringIn();
                TA.BlockPanel.BringIn();
                if (SoundIndex == 0)
                {
                    soundBringIn.audio.Play();
                }
            }
            // A purchase deducts the price and adds it to the Cost total. It saves Crystal and the
            // item's PN count, then refreshes both labels. For example, 650 crystals buying item 3
            // leaves 150 and adds 500 to Cost.
            if (DaojuSelectIndex == 1 && TA.Crystal >= 1000)
            {
                TA.Crystal -= 1000;
                TA.KongxiNo++;
                Cost = 1000;
                PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + Cost);
                PlayerPrefs.SetInt("Crystal", TA.Crystal);
                PlayerPrefs.SetInt("PN1", TA.KongxiNo);
                Crystal.Text = TA.Crystal.ToString();
                daojushuliang.Text = TA.KongxiNo.ToString();

            }
            if (DaojuSelectIndex == 2 && TA.Crystal < 100)
            {
                TA.MoreCrystalPanel.BringIn();
                TA.BlockPanel.BringIn();
            }
            if (DaojuSelectIndex == 2 && TA.Crystal >= 100)
            {
                TA.Crystal -= 100;

                TA.DileiNo++;
                Cost = 100;
                PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + Cost);
                PlayerPrefs.SetInt("Crystal", TA.Crystal);
                PlayerPrefs.SetInt("PN2", TA.DileiNo);
                Crystal.Text = TA.Crystal.ToString();
                daojushuliang.Text = TA.DileiNo.ToString();

            }
            if (DaojuSelectIndex == 3 && TA.Crystal < 500)
            {
                TA.MoreCrystalPanel.BringIn();
                TA.BlockPanel.BringIn();
            }
            if (DaojuSelectIndex == 3 && TA.Crystal >= 500)
            {
                TA.Crystal -= 500;
                TA.HudunNo++;
                Cost = 500;
                PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + Cost);
                PlayerPrefs.SetInt("Crystal", TA.Crystal);
                PlayerPrefs.SetInt("PN3", TA.HudunNo);
                Crystal.Text = TA.Crystal.ToString();
                daojushuliang.Text = TA.HudunNo.ToString();

            }
            if (DaojuSelectIndex == 4 && TA.Crystal < 500)
            {
                TA.MoreCrystalPanel.BringIn();
                TA.BlockPanel.BringIn();

                if (SoundIndex == 0)
                {
                    soundBringIn.audio.Play();
                }
            }
            if (DaojuSelectIndex == 4 && TA.Crystal >= 500)
            {
                TA.Crystal -= 500;

                TA.YaoxiangNo++;
                Cost = 500;
                PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + Cost);
                PlayerPrefs.SetInt("Crystal", TA.Crystal);
                PlayerPrefs.SetInt("PN4", TA.YaoxiangNo);
                Crystal.Text = TA.Crystal.ToString();
                daojushuliang.Text = TA.YaoxiangNo.ToString();
            }
        }
        // The ItemIndex 1 list delegates to TA's level-up method for indices 1 to 9. With index 0,
        // nothing is called beyond resetting Jiesuo.
        if (ItemIndex == 1)
        {
            Jiesuo.DoAnim(0);
            if (WeaponSelectIndex == 1)
            {
                TA.MachinegunLevelUp();
            }
            if (WeaponSelectIndex == 2)
            {
                TA.FlamethrowerLevelUp();
            }
            if (WeaponSelectIndex == 3)
            {
                TA.CannonLevelUp();

            }
            if (WeaponSelectIndex == 4)
            {
                TA.CanisterLevelUp();
            }
            if (WeaponSelectIndex == 5)
            {
                TA.BounceLevelUp();
            }
            if (WeaponSelectIndex == 6)
            {
                TA.LaserLevelUp();
            }
            if (WeaponSelectIndex == 7)
            {
                TA.DamaLevelUp();
            }
            if (WeaponSelectIndex == 8)
            {
                TA.HPLevelUp();
            }
            if (WeaponSelectIndex == 9)
            {
                TA.SpeedLevelUp();
            }
        }


    }
	
	/// <summary>
	/// Switches the shop to the ItemIndex 1 list. list1 comes forward at z 20.1 and list2 is parked
	/// at 500. The ItemIndex 0 list's descriptions go to z 1000, and the weapon descriptions sit at
	/// jianjie_back's x and y at z 20.1.
	/// </summary>
	void jiti(){
		weaponSprite[1].transform.GetChild(0).transform.localPosition = new Vector3(1.577346f,0.5102041f,0f);
		// Gives the count label shuliang_front's x and y with z 100.
		shuliang.position = new Vector3(shuliang_front.position.x,shuliang_front.position.y,100f);
        jiesuoTrs.localPosition = new Vector3(jiesuoTrs.localPosition.x, jiesuoTrs.localPosition.y, -100f);
        list1.ScrollToItem(0, 0.1f);
        ItemIndex = 1;


        list1Trs.localPosition = new Vector3(list1Trs.localPosition.x, list1Trs.localPosition.y, 20.1f);
		list2Trs.localPosition = new Vector3(list2Trs.localPosition.x, list2Trs.localPosition.y, 500f);
        for (int i = 0; i < 4; i++)
        {
            propjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, 1000f);
            propshuoming[i].position = new Vector3(shuoming_back[i].position.x, shuoming_back[i].position.y, 1000f);
        }

        for (int i = 0; i < 9; i++)
        {
            weaponjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, 20.1f);
        }
        // Redraws the frames so owned entries show frame 1, as Update does while nothing is
        // selected.
        for (int i = 1; i < 10; i++)
        {
            Kuang[i].DoAnim(0);
            if (weaponLevel[i] > 0)
            {
                Kuang[i].DoAnim(1);
            }
        }
	}
	/// <summary>
	/// Switches the shop to the ItemIndex 0 list, reversing jiti's layout. The count label resets
	/// to "0", and the level label and TA's level-up element are cleared.
	/// </summary>
	void daoju(){

        daojushuliang.Text = "0";

        shuliang.position = new Vector3(shuliang_front.position.x, shuliang_front.position.y, shuliang_front.position.z);
        jiesuoTrs.localPosition = new Vector3(jiesuoTrs.localPosition.x, jiesuoTrs.localPosition.y, 100f);
        list2.ScrollToItem(0, 0.1f);
        ItemIndex = 0;
        LevelText.Text = string.Empty;
        TA.HideShengji();

        list1Trs.localPosition = new Vector3(list1Trs.localPosition.x, list1Trs.localPosition.y, 500f);
        list2Trs.localPosition = new Vector3(list2Trs.localPosition.x, list2Trs.localPosition.y, 20.1f);
        for (int i = 0; i < 4; i++)
        {
            propjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, 20.1f);
        }

        for (int i = 0; i < 9; i++)
        {
            weaponjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, 100f);
        }
	}
	
	/// <summary>
	/// After 0.1 s, plays the button sound and scrolls WeaponList back to its first item.
	/// </summary>
	IEnumerator Laterjiti(){
		
		yield return new WaitForSeconds(.1f);
        
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }
		WeaponList.ScrollToItem(0, 0.1f);
	}

	void gengduoyouxi(){

        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }
		
		// Setting MainMenuPanelIndex to 1 blocks InfoBringIn until a return path resets it to 0.
		MainMenuPanelIndex = 1;
		Application.OpenURL("http://www.gamestudio.example/games/");

	}
    /// <summary>
    /// Leaves the main menu for DepotPanel, using the same door and staggered-button pattern as
    /// kaishiyouxi.
    /// </summary>
    void bujizhan()
    {

        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        StartCoroutine(AchDismiss());

        guanmen();
        MainMenuPanel.Dismiss();
        DepotPanel.BringIn();
        frontPanel = DepotPanel;
        MainMenuPanelIndex = 1;
        if (InfoPanelIndex == 1)
        {
            InfoDismiss();
        }
        
        StartCoroutine(PanelDismiss1(gengduoyouxiPanel));
        StartCoroutine(PanelDismiss2(binggongchangPanel));
        StartCoroutine(PanelDismiss3(kaishiyouxiPanel));
        StartCoroutine(ButtonDismiss(bujizhanPanel));
    }

    /// <summary>
    /// paihangbang and paihangbang2 open the same ranking panel. The first fills it through hc from
    /// the local database and the second from the remote one. MtF runs after frontPanel is set.
    /// </summary>
    public void paihangbang()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        StartCoroutine(AchDismiss());
        AchievementPanel.Dismiss();
        RankingListPanel.BringIn();
        frontPanel = RankingListPanel;
        MtF();
        hc.CreateRankWithLocalDb();
    }

    public void paihangbang2()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        StartCoroutine(AchDismiss());
        AchievementPanel.Dismiss();
        RankingListPanel.BringIn();
        frontPanel = RankingListPanel;
        MtF();
        hc.CreateRankWithRemoteDb();
    }

    void guanyuwomen()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

		StartCoroutine(AchDismiss());
        AboutusPanel.BringIn();
        frontPanel = AboutusPanel;
        MtF();
    }

    void bangzhu()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        StartCoroutine(AchDismiss());
        HelpIndex = 1;
        HelpPanel.BringIn();
        frontPanel = HelpPanel;
        MtF();
    }

    void shezhi()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        StartCoroutine(AchDismiss());
        SettingPanel.BringIn();
        frontPanel = SettingPanel;
        MtF();
    }

    void banquanshenming()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }
        Application.OpenURL("http://game.publisher.example/a");
    }

    /// <summary>
    /// Only the exact, case-sensitive string "true" turns both music and sound on (0); any other
    /// value turns both off (1). Only PlayerPrefs change, and Start reads them into the fields.
    /// </summary>
    public void MusicControl(string enable)
    {
        if (enable.Equals("true"))
        {
            PlayerPrefs.SetInt("MusicIndex", 0);
            PlayerPrefs.SetInt("SoundIndex", 0);
        }

        else
        {
            PlayerPrefs.SetInt("MusicIndex", 1);
            PlayerPrefs.SetInt("SoundIndex", 1);
        }
        PlayerPrefs.Save();
        Debug.Log("logo MusicIndex" + PlayerPrefs.GetInt("MusicIndex"));
    }

	/// <summary>
	/// Shared exit from the main menu: it closes the doors and dismisses the main menu, and the
	/// four main buttons leave at 0, 0.2, 0.4 and 0.6 s. InfoDismiss is called without checking
	/// InfoPanelIndex, so its close sound and button swap run every time.
	/// </summary>
	void MtF(){
		guanmen();
                
        InfoDismiss();
        MainMenuPanel.Dismiss();
        MainMenuPanelIndex = 1;
        StartCoroutine(PanelDismiss1(bujizhanPanel));
        StartCoroutine(PanelDismiss2(gengduoyouxiPanel));
        StartCoroutine(PanelDismiss3(binggongchangPanel));
        StartCoroutine(PanelDismiss4(kaishiyouxiPanel));
	}

    /// <summary>
    /// Moves from the shop to the depot. isSelect is cleared so Update takes over the item frames
    /// again.
    /// </summary>
    public void StD()
    {
        isSelect = false;
        guanmen();
        Shopdonghua.DoAnim(1);
        StDPanel.Dismiss();
        ShopPanel.Dismiss();
        DepotPanel.BringIn();
        frontPanel = DepotPanel;

    }

    /// <summary>
    /// Moves from the shop to the level picker and clears the selection. Only level sprites 1 to 6
    /// are redrawn here.
    /// </summary>
    void StL()
    {
        isSelect = false;
        for (int i = 1; i < 7; i++)
        {
            LevelSprite[i].DoAnim(isUnlock[i]);
        }

        DaojuSelectIndex = 0;
        WeaponSelectLevel = 0;
        WeaponSelectIndex = 0;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        guanmen();
        Shopdonghua.DoAnim(1);
        StDPanel.Dismiss();
        ShopPanel.Dismiss();
        LevelSelectPanel.BringIn();
        frontPanel = LevelSelectPanel;
    }

    /// <summary>
    /// Returns to the main menu from the shop. The four buttons come back, frontPanel is dismissed,
    /// and after 3 s AchBringIn resets the shop to the ItemIndex 1 list.
    /// </summary>
    void StM()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }
        isSelect = false;
        guanmen();
        Shopdonghua.DoAnim(1);
        StDPanel.Dismiss();
        gengduoyouxiPanel.BringIn();
        binggongchangPanel.BringIn();
        kaishiyouxiPanel.BringIn();
        bujizhanPanel.BringIn();
        MainMenuPanelIndex = 0;
        MainMenuPanel.BringIn();
        frontPanel.Dismiss();
		StartCoroutine(AchBringIn());
        
    }
	
	/// <summary>
	/// Delay-then-dismiss helpers, with delays of 2 s for ButtonDismiss and 0, 0.2, 0.4 and 0.6 s
	/// for PanelDismiss1 to PanelDismiss4. Each reads its panel argument when started, so several
	/// can run at once on different panels.
	/// </summary>
	IEnumerator ButtonDismiss(UIPanel x){
		yield return new WaitForSeconds(2f);
		x.Dismiss();
	}
	
	IEnumerator PanelDismiss1(UIPanel x){
		yield return new WaitForSeconds(0f);
		x.Dismiss();
	}

    IEnumerator PanelDismiss2(UIPanel x)
    {
        yield return new WaitForSeconds(0.2f);
        x.Dismiss();
    }

    IEnumerator PanelDismiss3(UIPanel x)
    {
        yield return new WaitForSeconds(0.4f);
        x.Dismiss();
    }
    IEnumerator PanelDismiss4(UIPanel x)
    {
        yield return new WaitForSeconds(0.6f);
        x.Dismiss();
    }
	
    /// <summary>
    /// The 3 s wait runs past the door sequence, which ends 2 s after guanmen. The shop animation
    /// plays, and half a second later StDPanel appears and ItemT's position is cached.
    /// </summary>
    IEnumerator ShopStart()
    {
		yield return new WaitForSeconds(3f);
		Shopdonghua.DoAnim(0);
		yield return new WaitForSeconds(0.5f);
		StDPanel.BringIn();
        Itemx = ItemT.position.x;
        Itemy = ItemT.position.y;
        Itemz = ItemT.position.z;
     
    }

    /// <summary>
    /// Returns to the main menu and clears every selection. ShopIndex 0 stops swipe handling.
    /// </summary>
    void backtoMainMenu()
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        isSelect = false;
        for (int i = 1; i < 10; i++)
        {
            Kuang[i].DoAnim(0);
        }
        DaojuSelectIndex = 0;
        WeaponSelectLevel = 0;
        WeaponSelectIndex = 0;
        ShopIndex = 0;
        guanmen();
        gengduoyouxiPanel.BringIn();
        binggongchangPanel.BringIn();
        kaishiyouxiPanel.BringIn();
        bujizhanPanel.BringIn();
        MainMenuPanelIndex = 0;
        MainMenuPanel.BringIn();
        frontPanel.Dismiss();
		
		StartCoroutine(AchBringIn());
    }

    /// <summary>
    /// Toggles between 0 and 1, for example 1 becomes 2 and wraps to 0. Turning music back on while
    /// it is muted restarts and unmutes the menu music.
    /// </summary>
    void MusicCtrl()
    {
        MusicIndex++;
        if (MusicIndex > 1)
        {
            MusicIndex = 0;
        }
        PlayerPrefs.SetInt("MusicIndex",MusicIndex);
        MusicSprite.DoAnim(MusicIndex);

        if (MusicIndex == 0 && soundMenu.audio.mute == true)
        {
            soundMenu.audio.Play();
            soundMenu.audio.mute = false;
        }
    }

    /// <summary>
    /// Same 0/1 toggle for sound effects. SoundIndex is checked before each sound plays, so no
    /// extra work is needed here.
    /// </summary>
    void SoundCtrl()
    {
        SoundIndex++;
        if (SoundIndex > 1)
        {
            SoundIndex = 0;
        }
        PlayerPrefs.SetInt("SoundIndex",SoundIndex);
        SoundSprite.DoAnim(SoundIndex);
    }

    /// <summary>
    /// Closes both door panels and starts kaimen. Each call starts its own kaimen, so every call
    /// reopens the doors 2 s later.
    /// </summary>
    void guanmen()
    {
        if (SoundIndex == 0)
        {
            soundDoorClose.audio.Play();
        }
        leftdoor.BringIn();
        rightdoor.BringIn();
        StartCoroutine(kaimen());
    }

    /// <summary>
    /// Door timeline: the first flashes play at 1 s, the second pair at 1.2 s, and the doors open
    /// with their sound at 2 s.
    /// </summary>
    IEnumerator kaimen()
    {
        yield return new WaitForSeconds(1f);
        doorflash1.DoAnim(0);
        doorflash2.DoAnim(0);
        yield return new WaitForSeconds(0.2f);
        doorflash3.DoAnim(0);
        doorflash4.DoAnim(0);
        yield return new WaitForSeconds(0.8f);
        if (SoundIndex == 0)
        {
            soundDoorOpen.audio.Play();
        }
        leftdoor.Dismiss();
        rightdoor.Dismiss();
    }

    /// <summary>
    /// Shows only dixing[0] and brings the first level list forward at its top. The other list is
    /// parked, and the latches are set so Update re-lays out the arrows.
    /// </summary>
    void chengshi()
    {
        xueyuanNext = true;
        next = false;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[0].Hide(false);
        dixing[0].DoAnim(0);
        ChengshiList.ScrollToItem(0, 0.01f);
        chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 0.05f);
        xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 500f);
    }

    /// <summary>
    /// Shows only dixing[1]; the lists are left unchanged.
    /// </summary>
    void huoshan()
    {
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[1].Hide(false);
        dixing[1].DoAnim(0);
    }


    /// <summary>
    /// Shows dixing[2] and brings the second level list forward at its top. next is set true so the
    /// first list's lower-half branch stays quiet.
    /// </summary>
    void xueyuan()
    {
        xueyuanNext = false;
        next = true;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[2].Hide(false);
        dixing[2].DoAnim(0);

        chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 500f);
        xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 0.05f);
        XueyuanList.ScrollToItem(0, 0.01f);

    }

    /// <summary>
    /// Shows only dixing[3].
    /// </summary>
    void jidi()
    {
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[3].Hide(false);
        dixing[3].DoAnim(0);
    }

    /// <summary>
    /// Leaves the help panel for the level picker through the doors.
    /// </summary>
    void help()
    {
        HelpIndex = 0;
        guanmen();
        frontPanel.Dismiss();
        LevelSelectPanel.BringIn();
        frontPanel = LevelSelectPanel;
    }
	
	/// <summary>
	/// Paging forward clears the selection and resets the frames. Both action labels are parked,
	/// and the current list's descriptions go back while its notes move to shuoming_front.
	/// shuoming_front needs 9 entries for the ItemIndex 1 list.
	/// </summary>
	void DaojuItemBringIn(){
		isSelect = false;
		if(ItemIndex == 0){
	        for (int i = 1; i < 10; i++)
	        {
	            Kuang[i].DoAnim(0);
	        }
	        daojushuliang.Text = "0";
            DaojuSelectIndex = 0;
	        ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
            GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
			
            for (int i = 0; i < 4; i++)
            {
                propjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
                propshuoming[i].position = new Vector3(shuoming_front[i].position.x, shuoming_front[i].position.y, shuoming_front[i].position.z);
            }
		}
		if(ItemIndex == 1){
			Jiesuo.DoAnim(0);
	        for (int i = 1; i < 10; i++)
	        {
	            Kuang[i].DoAnim(0);
	            if (weaponLevel[i] > 0)
	            {
	                Kuang[i].DoAnim(1);
	            }
	        }
            WeaponSelectIndex = 0;
            WeaponSelectLevel = 0;
            PriceText.Text = string.Empty;
            GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);


            for (int i = 0; i < 9; i++)
            {
                weaponjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
                weaponshuoming[i].position = new Vector3(shuoming_front[i].position.x, shuoming_front[i].position.y, shuoming_front[i].position.z);
            }
		}
        DaojuItem.BringIn();
	}

	/// <summary>
	/// Backward counterpart of DaojuItemBringIn. It also blanks the price on both lists before
	/// dismissing DaojuItem.
	/// </summary>
	void DaojuItemDismiss(){
		isSelect = false;
		if(ItemIndex == 0){
	        for (int i = 1; i < 10; i++)
	        {
	            Kuang[i].DoAnim(0);
	        }
	        daojushuliang.Text = "0";
            DaojuSelectIndex = 0;
            PriceText.Text = string.Empty;
	        ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
            GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
			
	        for (int i = 0; i < 4; i++)
	        {
	            propjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
	            propshuoming[i].position = new Vector3(shuoming_front[i].position.x, shuoming_front[i].position.y, shuoming_front[i].position.z);
	        }
		}
		if(ItemIndex == 1){
			Jiesuo.DoAnim(0);
	        for (int i = 1; i < 10; i++)
	        {
	            Kuang[i].DoAnim(0);
	            if (weaponLevel[i] > 0)
	            {
	                Kuang[i].DoAnim(1);
	            }
	        }
            WeaponSelectIndex = 0;
            WeaponSelectLevel = 0;
            PriceText.Text = string.Empty;
            ShengjiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);
            GoumaiText.position = new Vector3(BuyOP.position.x, BuyOP.position.y, BuyOP.position.z);

            for (int i = 0; i < 9; i++)
            {
                weaponjianjie[i].position = new Vector3(jianjie_back.position.x, jianjie_back.position.y, jianjie_back.position.z);
                weaponshuoming[i].position = new Vector3(shuoming_front[i].position.x, shuoming_front[i].position.y, shuoming_front[i].position.z);
            }
		}
        DaojuItem.Dismiss();
	}

    void GameStart()
    {
		
		// Without a chosen level nothing is saved or loaded. Levels 1 to 12 map to "play 1_n",
		// with 5 replaced by "play Boss_1". Levels 13 to 24 map to "play 2_(n-12)", with 23
		// replaced by "play Boss_2". For example, 17 gives "play 2_5".
		if(LevelIndex>0){
	        PlayerPrefs.SetInt("LI", LevelIndex);
	        PauseGameController.GetInstance().SetCurrentLevel(LevelIndex);
	        if (LevelIndex <= 12)
	        {
	            loadName = "play 1_" + LevelIndex.ToString();
	            if (LevelIndex == 5)
	            {
	                loadName = "play Boss_1";
	            }
	        }
	        if (LevelIndex > 12)
	        {
	            loadName = "play 2_" + (LevelIndex - 12).ToString();
	            if (LevelIndex == 23)
	            {
	                loadName = "play Boss_2";
	            }
	        }
	        // The loading scene is loaded rather than the level itself. loadName is static, so it
	        // outlives this scene.
	        Application.LoadLevel("loading");
		}
    }
    /// <summary>
    /// Scene name for the level to load, set by GameStart before the loading scene is loaded.
    /// </summary>
    public static string loadName;
    /// <summary>
    /// First-run path. After 2 s the start panel and smoke hide, and the full-screen movie plays
    /// with any input able to cancel it. Then BlackPanel comes in and its collider is disabled
    /// after 0.8 s. The smoke, music (if on) and the four main buttons follow, and AchBringIn is
    /// started.
    /// </summary>
    IEnumerator PlayVideo()
    {

        yield return new WaitForSeconds(2f);
        KaijiPanel.Dismiss();
        mainSmoke.Hide(true);
        yield return new WaitForSeconds(0.1f);
        Handheld.PlayFullScreenMovie("kaijinew.mov", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
        int backmark = PlayerPrefs.GetInt("Back", 0);

        isMenuPlay = false;
        BlackPanel.BringIn();
        yield return new WaitForSeconds(0.8f);
        BlackPanel.collider.enabled = false;
        mainSmoke.Hide(false);
        mainSmoke.PlayAnim(0);
        if (MusicIndex == 0)
        {
            soundMenu.audio.Play();
        }
        kaishiyouxiPanel.BringIn();
        binggongchangPanel.BringIn();
        gengduoyouxiPanel.BringIn();
        bujizhanPanel.BringIn();
		StartCoroutine(AchBringIn());

    }
	/// <summary>
	/// After 3 s the animation's default clip plays and AchPanel comes in. jiti also runs, so every
	/// return to the main menu leaves the shop on the ItemIndex 1 list.
	/// </summary>
	IEnumerator AchBringIn(){
		
		yield return new WaitForSeconds(3);
		AchAnim.GetClip("BringIn");
		AchAnim.Play();
		AchPanel.BringIn();
		jiti();
    }
	
    /// <summary>
    /// After 0.2 s plays the "Back" clip that Start registered.
    /// </summary>
    IEnumerator AchDismiss()
    {

		yield return new WaitForSeconds(0.2f);
		AchAnim.GetClip("Back");

		AchAnim.Play("Back");
    }
	/// <summary>
	/// Refreshes achievements through ac before opening the achievement panel. frontPanel is set
	/// before MtF closes the main menu.
	/// </summary>
	void chengjiu()
    {
        ac.RefreshAchievement();

        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }

        StartCoroutine(AchDismiss());
        StartCoroutine(PanelDismiss1(bujizhanPanel));
        StartCoroutine(PanelDismiss2(gengduoyouxiPanel));
        StartCoroutine(PanelDismiss3(binggongchangPanel));
        StartCoroutine(PanelDismiss4(kaishiyouxiPanel));
        if (InfoPanelIndex == 1)
        {
            InfoDismiss();
        }

        
        AchievementPanel.BringIn();
      
        frontPanel = AchievementPanel;
        MtF();
    }

    /// <summary>
    /// Returning path. It clears the pause and restores time scale 1, then shows the smoke and the
    /// four main buttons after 0.01 s.
    /// </summary>
    IEnumerator BackMainMenu()
    {
        PauseGameController.GetInstance().SetIsPaused(false);
        PauseGameController.GetInstance().SetTimeScale(1);
        KaijiPanel.Dismiss();
        mainSmoke.Hide(true);

        BlackPanel.Dismiss();
        yield return new WaitForSeconds(0.01f);
        mainSmoke.Hide(false);
        mainSmoke.PlayAnim(0);


        kaishiyouxiPanel.BringIn();
        binggongchangPanel.BringIn();
        gengduoyouxiPanel.BringIn();
        bujizhanPanel.BringIn();

        // When the store flag is set, AchBringIn is skipped because DirectBinggongchang is about
        // to open the shop. The check runs after 0.01 s, before that coroutine clears the flag at
        // 0.1 s.
        if (PlayerPrefs.GetInt("isEnterStore") != 1)
        {
            StartCoroutine(AchBringIn());
        }
    }

    /// <summary>
    /// Every level sprite is redrawn to its unlock frame first. A locked x leaves LevelIndex at 0;
    /// for example, choosing a locked level 8 makes GameStart do nothing.
    /// </summary>
    void LevelSelect(int x)
    {
        if (SoundIndex == 0)
        {
            soundButton.audio.Play();
        }
        LevelIndex = 0;
        for (int i = 1; i < 25; i++)
        {
            LevelSprite[i].DoAnim(isUnlock[i]);
        }
        if (isUnlock[x] == 1)
        {

            LevelIndex = x;
            LevelSprite[x].DoAnim(2);
        }
    }


    /// <summary>
    /// With m = 3 * levelIndex - 2, the first rank stars of the level come forward and the rest
    /// park at z 100. For example, level 4 with rank 2 gives m = 10, so stars 10 and 11 show and 12
    /// parks. rank must be 0 to 3, or the loops reach into another level's stars.
    /// </summary>
    private void ShowRankStar(int rank, int levelIndex)
    {
        int m = 3 * levelIndex - 2;
        for (int j = m; j <= rank + m - 1; j++)
        {
            stars[j].transform.localPosition = new Vector3(stars[j].transform.localPosition.x, stars[j].transform.localPosition.y, 0.3459836f);
        }
        for (int k = rank + m; k <= m + 2; k++)
        {
            stars[k].transform.localPosition = new Vector3(stars[k].transform.localPosition.x, stars[k].transform.localPosition.y, 100f);
        }
    }

    /// <summary>
    /// The 0.1 s wait lets Start finish its setup before the shop opens. The flag is cleared
    /// afterwards so the next visit shows the normal menu.
    /// </summary>
    IEnumerator DirectBinggongchang()
    {
		yield return new WaitForSeconds(0.1f);
		binggongchang();
		PlayerPrefs.SetInt("isEnterStore",0);
    }
    /// <summary>
    /// Same pattern as DirectBinggongchang, for the depot: bujizhan runs, then isEnterShop is
    /// cleared.
    /// </summary>
    IEnumerator DirectShop()
    {
        yield return new WaitForSeconds(0.1f);
        bujizhan();
        PlayerPrefs.SetInt("isEnterShop", 0);
    }

    /// <summary>
    /// Brings the second list forward with both of its buttons collider-enabled. pre is set so the
    /// first list's upper-half branch stays quiet. Clearing xueyuanNext lets Update's lower-half
    /// branch for the second list run on the next frame.
    /// </summary>
    void TurnXueyuan()
    {
        xueyuanNext = false;
        next = true;
        pre = true;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[2].Hide(false);
        dixing[2].DoAnim(0);

        ButtonXueyuanToChengshi.collider.enabled = true;
        ButtonPreXueyuan.collider.enabled = true;
        ButtonXueyuanToChengshi.localPosition = new Vector3(ButtonXueyuanToChengshi.localPosition.x, ButtonXueyuanToChengshi.localPosition.y, 0f);
        ButtonPreXueyuan.localPosition = new Vector3(ButtonPreXueyuan.localPosition.x, ButtonPreXueyuan.localPosition.y, 0f);
        ButtonNextChengshi.localPosition = new Vector3(ButtonNextChengshi.localPosition.x, ButtonNextChengshi.localPosition.y, 500f);
        ButtonNextXueyuan.localPosition = new Vector3(ButtonNextXueyuan.localPosition.x, ButtonNextXueyuan.localPosition.y, 0f);

        chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 500f);
        xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 0.05f);
        XueyuanList.ScrollToItem(0, 0.01f);
    }

    /// <summary>
    /// Brings the first list back at its top and hides the return button. Clearing next lets
    /// Update's lower-half branch re-lay out the first list's arrows on the next frame.
    /// </summary>
    void TurnChengshi()
    {
        next = false;
        xueyuanNext = true;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[0].Hide(false);
        dixing[0].DoAnim(0);
        ChengshiList.ScrollToItem(0, 0.01f);
        chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 0.05f);
        xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 500f);
        ButtonXueyuanToChengshi.collider.enabled = false;
        ButtonXueyuanToChengshi.localPosition = new Vector3(ButtonXueyuanToChengshi.localPosition.x, ButtonXueyuanToChengshi.localPosition.y, 1000f);
    }
    /// <summary>
    /// Returns to the first list scrolled to item 1. Clearing pre lets the upper-half branch run
    /// once the scroll position reaches 0.5.
    /// </summary>
    void TurnChengshiAfter()
    {
        pre = false;
        xueyuanNext = true;
        dixing[0].Hide(true);
        dixing[1].Hide(true);
        dixing[2].Hide(true);
        dixing[3].Hide(true);

        dixing[0].Hide(false);
        dixing[0].DoAnim(0);
        ChengshiList.ScrollToItem(1, 0.01f);
        chengshiListTrs.position = new Vector3(chengshiListTrs.position.x, chengshiListTrs.position.y, 0.05f);
        xueyuanListTrs.position = new Vector3(xueyuanListTrs.position.x, xueyuanListTrs.position.y, 500f);
        ButtonXueyuanToChengshi.collider.enabled = false;
        ButtonXueyuanToChengshi.localPosition = new Vector3(ButtonXueyuanToChengshi.localPosition.x, ButtonXueyuanToChengshi.localPosition.y, 500f);
    }

    /// <summary>
    /// Scrolls the first list to item 1 and parks the return button with its collider disabled.
    /// </summary>
    void TurnChengshiNext()
    {
        ChengshiList.ScrollToItem(1, 0.01f);
        ButtonXueyuanToChengshi.collider.enabled = false;
        ButtonXueyuanToChengshi.localPosition = new Vector3(ButtonXueyuanToChengshi.localPosition.x, ButtonXueyuanToChengshi.localPosition.y, 500f);
    }

    /// <summary>
    /// Scrolls the second list to item 1. Update then switches its arrows once the position passes
    /// 0.5.
    /// </summary>
    void TurnXueyuanNext()
    {
        XueyuanList.ScrollToItem(1, 0.01f);
    }
}
