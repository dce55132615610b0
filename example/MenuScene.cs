// The menu scene "UI": the menu's scripts under the UI root, the references between them, the
// objects they find by name, the objects whose sound, collider or child they use, and the sizes of
// the arrays their code indexes. The engine fills the rest.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		Transform root = Obj("UI", null).transform;
		UICtrl ui = Obj<UICtrl>("UICtrl", root);
		TankAttribute ta = Obj<TankAttribute>("TankAttribute", root);
		UICtrlNew un = Obj<UICtrlNew>("UICtrlNew", root);
		HighScoreController hc = Obj<HighScoreController>("HighScoreController", root);
		PriceListener pl = Obj<PriceListener>("PriceListener", root);
		Obj<AdapScreen>("AdapScreen", root).UI = root;
		Obj<UIPanel>("_QuitPanel", root);
		ui.TA = ta;
		ta.UI = un.uiCtrl = ui;
		ui.ac = Obj<AchievementController>("AchievementController", root);
		ui.hc = un.hc_ = hc;
		un.ds = Obj<DailySignin>("DailySignin", root);
		hc.stringURL = LeaderboardURL;

		// The ranking row prefab, kept aside under an inactive holder: its level badge and three texts.
		GameObject prefabs = Obj("Prefabs", root);
		hc.PrefabRankRow = Obj("RankRow", prefabs.transform, typeof(PackedSprite));
		for (int k = 0; k < 3; k++) Obj<SpriteText>("Text" + k, hc.PrefabRankRow.transform);
		prefabs.SetActive(false);

		// Objects the scripts play a sound on, switch the collider of, or read a child of.
		foreach (string s in new[] { "soundMenu", "soundBringIn", "soundOpen", "soundClose", "soundButton", "soundDoorOpen", "soundDoorClose" })
			typeof(UICtrl).GetField(s).SetValue(ui, Obj(s, ui.transform, typeof(AudioSource)));
		un.Click = Obj("Click", un.transform, typeof(AudioSource));
		ta.soundQuit = Obj("soundQuit", ta.transform, typeof(AudioSource));
		ui.ButtonXueyuanToChengshi = Obj("ButtonXueyuanToChengshi", ui.transform, typeof(UIButton)).transform;
		ui.ButtonNextXueyuan = Obj("ButtonNextXueyuan", ui.transform, typeof(UIButton)).transform;
		ui.ButtonPreXueyuan = Obj("ButtonPreXueyuan", ui.transform, typeof(UIButton)).transform;
		ui.BlackPanel = Obj("BlackPanel", ui.transform, typeof(UIPanel), typeof(BoxCollider)).GetComponent<UIPanel>();
		// The two maps' level lists, of two pages each.
		ui.ChengshiList = Obj<UIScrollList>("ChengshiList", ui.transform);
		ui.XueyuanList = Obj<UIScrollList>("XueyuanList", ui.transform);
		for (int p = 0; p < 4; p++) (p < 2 ? ui.ChengshiList : ui.XueyuanList).AddItem(Obj("Page" + p, null));

		// The arrays the code indexes: levels 1..24, stars 1..72, shop slots 1..9, and the rest.
		ui.stars = new PackedSprite[73];
		ui.isUnlock = new int[25];
		ui.LevelRank = new int[25];
		ui.LevelSprite = new PackedSprite[25];
		ui.IndexSprite = new PackedSprite[25];
		for (int i = 10; i < 25; i++)
			Obj<PackedSprite>("Index", (ui.IndexSprite[i] = Obj<PackedSprite>("IndexSprite" + i, ui.transform)).transform);
		ui.weaponLevel = new int[10];
		ui.WeaponPrice = new int[10];
		ui.Kuang = new PackedSprite[10];
		ui.weaponSprite = new PackedSprite[2];
		Obj("Label", (ui.weaponSprite[1] = Obj<PackedSprite>("weaponSprite1", ui.transform)).transform);
		ui.dixing = new PackedSprite[4];
		ui.IP = new Transform[3];
		ui.Item = new GameObject[0];
		ui.propjianjie = new Transform[4];
		ui.propshuoming = new Transform[4];
		ui.shuoming_back = new Transform[4];
		ui.weaponjianjie = new Transform[9];
		ui.weaponshuoming = new Transform[9];
		ui.shuoming_front = new Transform[9];
		foreach (FieldInfo f in typeof(TankAttribute).GetFields())
			if (f.FieldType.IsArray) f.SetValue(ta, Array.CreateInstance(f.FieldType.GetElementType(), 11));
		pl.Infos = new SpriteText[10];
		pl.psBackgrounds = new PackedSprite[10];
		un.DaySprite = new PackedSprite[9];
		un.Kelingqu = new PackedSprite[9];
		un.ds.psSignins = new PackedSprite[9];
		un.ds.psOK = new PackedSprite[9];
	}
}
