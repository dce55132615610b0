/*
 * Keeps the tank's upgrade state for the shop screen: the crystal balance, nine upgrade levels and
 * four item counts, all persisted in PlayerPrefs. Start seeds default keys on a first run, loads
 * levels and counts, then fills per-level damage, rate and price tables from the TankAttributes
 * data through ReadTxtFile. Each LevelUp method follows one pattern. If the next level's price is
 * affordable, it deducts crystals, raises the level, writes the level, balance and stat value back
 * to PlayerPrefs, and refreshes the UICtrl screen; if not, it opens the buy-more-crystal panels.
 * Once a level is 10, the method switches to the maxed display through AppearShengji. Refresh
 * re-reads the same keys without touching the tables.
 */
using UnityEngine;
using System.Globalization;

public class TankAttribute : MonoBehaviour {
public UICtrl UICode;
/// <summary>
/// In-memory crystal balance, loaded from the "Crystal" key in Start and Refresh and written back
/// to that key after every successful purchase.
/// </summary>
public int Crystal;
public float HP;//坦克血量
public float Speed;//坦克速度
public float Dama;//坦克攻击力系数
public float Dama_machinegun;
public float Dama_canister;
public float Dama_cannon;
public float Dama_laser;
public float Dama_flamethrower;
public float Dama_bounce;
/// <summary>
/// Per-level tables filled by GetDama at indices 1 to 10. Index 0 is never written, so each array
/// needs at least 11 slots. The price for moving up from level L is read at index L + 1.
/// </summary>
public float[] Dama_machinegun_array;
public float[] Dama_canister_array;
public float[] Dama_cannon_array;
public float[] Dama_laser_array;
public float[] Dama_flamethrower_array;
public float[] Dama_bounce_array;
public int[] Price_machinegun_array;
public int[] Price_canister_array;
public int[] Price_cannon_array;
public int[] Price_laser_array;
public int[] Price_flamethrower_array;
public int[] Price_bounce_array;
public float[] Rate_HP_array;
public float[] Rate_Speed_array;
public float[] Rate_Dama_array;
public int[] Price_HP_array;
public int[] Price_Speed_array;
public int[] Price_Dama_array;
/// <summary>
/// Levels run from 0 to 10, each stored under one WL key: machinegun WL1, flamethrower WL2, cannon
/// WL3, canister WL4, bounce WL5, laser WL6, Dama WL7, HP WL8, Speed WL9. The same number is the
/// UI.weaponLevel slot set to 10 when that upgrade is maxed.
/// </summary>
public int MachinegunLevel;
public int CannonLevel;
public int CanisterLevel;
public int LaserLevel;
public int FlamethrowerLevel;
public int BounceLevel;
public int HPLevel;
public int SpeedLevel;
public int DamaLevel;
/// <summary>
/// Item counts are read from PN1 (KongxiNo), PN2 (DileiNo), PN3 (HudunNo) and PN4 (YaoxiangNo).
/// </summary>
public int KongxiNo;
public int DileiNo;
public int HudunNo;
public int YaoxiangNo;
public UICtrl UI;
public UIPanel MoreCrystalPanel;//购买额外水晶
public UIPanel BlockPanel;
public SpriteText Shengjiman;
public SpriteText LevelIndex;//等级
private int cost;//统计上次升级花费的水晶数
public SpriteText HPLevelText;
public SpriteText SpeedLevelText;
public SpriteText DamaLevelText;
public GameObject soundQuit;
public Transform shengjiText;
public Transform priceText;
public SpriteText LevelText;
/// <summary>
/// Order matters here: defaults are written before any read, and ReadFile runs before GetDama,
/// which pulls every table value through ReadTxtFile.GetValue.
/// </summary>
void Start()
{
    // SetInfo marks a save that has already been seeded. Without it, every key below is written
    // once, so a fresh install starts with 0 crystals, every WL level at 0 and every LR value at
    // 0.
    if (!PlayerPrefs.HasKey("SetInfo"))
    {
        // PN1 to PN4 are set to 5 here and overwritten a few lines further down, so they end at 2.
        PlayerPrefs.SetInt("PN1", 5);
        PlayerPrefs.SetInt("PN2", 5);
        PlayerPrefs.SetInt("PN3", 5);
        PlayerPrefs.SetInt("PN4", 5);
        PlayerPrefs.SetInt("NowPN1", 2);
        PlayerPrefs.SetInt("NowPN2", 2);
        PlayerPrefs.SetInt("NowPN3", 2);
        PlayerPrefs.SetInt("NowPN4", 2);
        // Only IU1 starts at 1; IU2 through IU24 start at 0.
        for (int i = 2;i<=24;i++)
        {
            PlayerPrefs.SetInt("IU"+i, 0);
        }
        PlayerPrefs.SetInt("IU1", 1);
        PlayerPrefs.SetInt("PN1", 2);
        PlayerPrefs.SetInt("PN2", 2);
        PlayerPrefs.SetInt("PN3", 2);
        PlayerPrefs.SetInt("PN4", 2);//设置邻近道具泡沫贴的是什么

        PlayerPrefs.SetInt("WL1", 0);
        PlayerPrefs.SetInt("WL2", 0);
        PlayerPrefs.SetInt("WL3", 0);
        PlayerPrefs.SetInt("WL4", 0);
        PlayerPrefs.SetInt("WL5", 0);
        PlayerPrefs.SetInt("WL6", 0);
        PlayerPrefs.SetInt("WL7", 0);
        PlayerPrefs.SetInt("WL8", 0);
        PlayerPrefs.SetInt("WL9", 0);//武器升级系数

        PlayerPrefs.SetInt("LR1", 0);
        PlayerPrefs.SetInt("LR2", 0);
        PlayerPrefs.SetInt("LR3", 0);
        PlayerPrefs.SetInt("LR4", 0);
        PlayerPrefs.SetInt("LR5", 0);
        PlayerPrefs.SetInt("LR6", 0);
        PlayerPrefs.SetInt("LR7", 0);
        PlayerPrefs.SetInt("LR8", 0);
        PlayerPrefs.SetInt("LR9", 0);
        PlayerPrefs.SetInt("LR10", 0);
        PlayerPrefs.SetInt("LR11", 0);
        PlayerPrefs.SetInt("LR12", 0);
        PlayerPrefs.SetInt("LR13", 0);
        PlayerPrefs.SetInt("LR14", 0);
        PlayerPrefs.SetInt("LR15", 0);
        PlayerPrefs.SetInt("LR16", 0);
        PlayerPrefs.SetInt("LR17", 0);
        PlayerPrefs.SetInt("LR18", 0);
        PlayerPrefs.SetInt("LR19", 0);
        PlayerPrefs.SetInt("LR20", 0);
        PlayerPrefs.SetInt("LR21", 0);
        PlayerPrefs.SetInt("LR22", 0);
        PlayerPrefs.SetInt("LR23", 0);
        PlayerPrefs.SetInt("LR24", 0);//关卡记录系数
        PlayerPrefs.SetInt("SetInfo", 1);
        PlayerPrefs.SetInt("Crystal", 0);//水晶数
    }
    HPLevel = PlayerPrefs.GetInt("WL8");
    SpeedLevel = PlayerPrefs.GetInt("WL9");
    DamaLevel = PlayerPrefs.GetInt("WL7");
    MachinegunLevel = PlayerPrefs.GetInt("WL1");
    CanisterLevel = PlayerPrefs.GetInt("WL4");
    CannonLevel = PlayerPrefs.GetInt("WL3");
    LaserLevel = PlayerPrefs.GetInt("WL6");
    FlamethrowerLevel = PlayerPrefs.GetInt("WL2");
    BounceLevel = PlayerPrefs.GetInt("WL5");
    KongxiNo = PlayerPrefs.GetInt("PN1");
    HudunNo = PlayerPrefs.GetInt("PN3");
    YaoxiangNo = PlayerPrefs.GetInt("PN4");
    DileiNo = PlayerPrefs.GetInt("PN2");

    // A stored machinegun level of 0 is raised to 1 in memory only, and WL1 is not rewritten. The
    // first machinegun upgrade therefore buys level 2 at Price_machinegun_array[2] and saves WL1
    // as 2.
    if (MachinegunLevel == 0)
    {
        MachinegunLevel = 1;
    }

    ReadTxtFile.ReadFile("TankAttributes");
    GetDama();
    Crystal = PlayerPrefs.GetInt("Crystal");
}
/// <summary>
/// Reloads levels, item counts and crystals from the same keys as Start, without seeding defaults
/// or re-reading the tables. Unlike Start, a stored WL1 of 0 stays 0 here.
/// </summary>
public void Refresh()
{
    HPLevel = PlayerPrefs.GetInt("WL8");
    SpeedLevel = PlayerPrefs.GetInt("WL9");
    DamaLevel = PlayerPrefs.GetInt("WL7");
    MachinegunLevel = PlayerPrefs.GetInt("WL1");
    CanisterLevel = PlayerPrefs.GetInt("WL4");
    CannonLevel = PlayerPrefs.GetInt("WL3");
    LaserLevel = PlayerPrefs.GetInt("WL6");
    FlamethrowerLevel = PlayerPrefs.GetInt("WL2");
    BounceLevel = PlayerPrefs.GetInt("WL5");
    KongxiNo = PlayerPrefs.GetInt("PN1");
    HudunNo = PlayerPrefs.GetInt("PN3");
    YaoxiangNo = PlayerPrefs.GetInt("PN4");
    DileiNo = PlayerPrefs.GetInt("PN2");
    Crystal = PlayerPrefs.GetInt("Crystal");
    
}
/// <summary>
/// Fills indices 1 to 10 of each table from keys formed as name plus level; for example,
/// "cannonprice3" goes into Price_cannon_array[3]. Text that fails to parse throws, which stops the
/// fill partway through.
/// </summary>
void GetDama()
{
    for (int i = 1; i < 11; i++)
    {
        // Machinegun damage goes through int.Parse before being stored as a float, so its entries
        // must be whole numbers, unlike the other damage entries, which are parsed as floats.
        Dama_machinegun_array[i] = int.Parse(ReadTxtFile.GetValue("machinegundama" + i));//得到每个等级的坦克威力值数组里面的数据
        Price_machinegun_array[i] = int.Parse(ReadTxtFile.GetValue("machinegunprice" + i));
        // float.Parse reads the file's decimal point whatever the phone's culture.
        Dama_canister_array[i] = float.Parse(ReadTxtFile.GetValue("canisterdama" + i), CultureInfo.InvariantCulture);
        Price_canister_array[i] = int.Parse(ReadTxtFile.GetValue("canisterprice" + i));
        Dama_cannon_array[i] = float.Parse(ReadTxtFile.GetValue("cannondama" + i), CultureInfo.InvariantCulture);
        Price_cannon_array[i] = int.Parse(ReadTxtFile.GetValue("cannonprice" + i));
        Dama_laser_array[i] = float.Parse(ReadTxtFile.GetValue("laserdama" + i), CultureInfo.InvariantCulture);
        Price_laser_array[i] = int.Parse(ReadTxtFile.GetValue("laserprice"+ i));
        Dama_flamethrower_array[i] = float.Parse(ReadTxtFile.GetValue("flamethrowerdama" + i), CultureInfo.InvariantCulture);
        Price_flamethrower_array[i] = int.Parse(ReadTxtFile.GetValue("flamethrowerprice" + i));
        Dama_bounce_array[i] = float.Parse(ReadTxtFile.GetValue("bouncedama" + i), CultureInfo.InvariantCulture);
        Price_bounce_array[i] = int.Parse(ReadTxtFile.GetValue("bounceprice" + i));
        Rate_HP_array[i] = float.Parse(ReadTxtFile.GetValue("HPrate" + i), CultureInfo.InvariantCulture);
        Price_HP_array[i] = int.Parse(ReadTxtFile.GetValue("HPprice" + i));
        Rate_Speed_array[i] = float.Parse(ReadTxtFile.GetValue("Speedrate" + i), CultureInfo.InvariantCulture);
        Price_Speed_array[i] = int.Parse(ReadTxtFile.GetValue("Speedprice" + i));
        Rate_Dama_array[i] = float.Parse(ReadTxtFile.GetValue("Damarate" + i), CultureInfo.InvariantCulture);
        Price_Dama_array[i] = int.Parse(ReadTxtFile.GetValue("Damaprice" + i));
    }

}
/// <summary>
/// Example: at level 3 with 500 crystals and Price_machinegun_array[4] = 200, the result is 300
/// crystals, level 4, WL1 = 4, "Cost" raised by 200, and Dama_machinegun set to
/// Dama_machinegun_array[4]. With 150 crystals, nothing changes except that the two panels open.
/// </summary>
public void MachinegunLevelUp()//加农炮升级
{
    // Only levels 0 to 9 can upgrade, which keeps the index Level + 1 within 1 to 10. Level 10
    // goes to the else branch instead.
    if (MachinegunLevel <= 9)
    {
        HideShengji();
        // Too few crystals opens the purchase panel together with a blocking panel. Quit dismisses
        // both.
        if (Crystal < Price_machinegun_array[MachinegunLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (MachinegunLevel < 10 && Crystal >= Price_machinegun_array[MachinegunLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            UI.Jiesuo.DoAnim(0);//解锁
            // The price is read at the old level + 1 before the increment, so the deduction, the
            // "Cost" total and the damage saved at the new level all refer to the same step.
            Crystal -= Price_machinegun_array[MachinegunLevel + 1];//每升一级就减去该等级的价格
            cost = Price_machinegun_array[MachinegunLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            MachinegunLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL1", MachinegunLevel);//设置新的武器等级
            // The damage value for the new level is only written here; this class never reads the
            // key back.
            PlayerPrefs.SetFloat("Dama_machinegun", Dama_machinegun_array[MachinegunLevel]);
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL1");
            // Below 10, UI.WeaponReset rebuilds the upgrade screen. On reaching 10 it is not
            // called, so the crystal label is set directly and weaponLevel slot 1 is marked maxed.
            if(MachinegunLevel<10)
            {
              UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[1] = 10;
            }
        }
    }
    else
    {
        // At level 10, the level label is cleared and the maxed display is shown, and no purchase
        // is attempted.
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow as MachinegunLevelUp, using WL4, the canister tables, the "Dama_canister" key and
/// weaponLevel slot 4.
/// </summary>
public void CanisterLevelUp()//散弹枪升级
{
    if (CanisterLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_canister_array[CanisterLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (CanisterLevel < 10 && Crystal >= Price_canister_array[CanisterLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            UI.Jiesuo.DoAnim(0);//解锁
            Crystal -= Price_canister_array[CanisterLevel + 1];//每升一级就减去该等级的价格
            cost = Price_canister_array[CanisterLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            CanisterLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL4", CanisterLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Dama_canister", Dama_canister_array[CanisterLevel]);
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL4");
            if(CanisterLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[4] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow as MachinegunLevelUp, using WL3, the cannon tables, the "Dama_cannon" key and
/// weaponLevel slot 3.
/// </summary>
public void CannonLevelUp()//火炮升级
{
    if (CannonLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_cannon_array[CannonLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (CannonLevel < 10 && Crystal >= Price_cannon_array[CannonLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            UI.Jiesuo.DoAnim(0);//解锁
            Crystal -= Price_cannon_array[CannonLevel + 1];//每升一级就减去该等级的价格
            cost = Price_cannon_array[CannonLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            CannonLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL3", CannonLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Dama_cannon", Dama_cannon_array[CannonLevel]);
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL3");
            if(CannonLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[3] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow as MachinegunLevelUp, using WL6, the laser tables, the "Dama_laser" key and
/// weaponLevel slot 6.
/// </summary>
public void LaserLevelUp()//火炬升级
{
    if (LaserLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_laser_array[LaserLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (LaserLevel < 10 && Crystal >= Price_laser_array[LaserLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            UI.Jiesuo.DoAnim(0);//解锁

            Crystal -= Price_laser_array[LaserLevel + 1];//每升一级就减去该等级的价格
            cost = Price_laser_array[LaserLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            LaserLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL6", LaserLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Dama_laser", Dama_laser_array[LaserLevel]);//设置武器威力系数
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL6");
            if(LaserLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[6] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow as MachinegunLevelUp, using WL2, the flamethrower tables, the "Dama_flamethrower" key
/// and weaponLevel slot 2.
/// </summary>
public void FlamethrowerLevelUp()//火炬手升级
{
    if (FlamethrowerLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_flamethrower_array[FlamethrowerLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (FlamethrowerLevel < 10 && Crystal >= Price_flamethrower_array[FlamethrowerLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            UI.Jiesuo.DoAnim(0);//解锁

            Crystal -= Price_flamethrower_array[FlamethrowerLevel + 1];//每升一级就减去该等级的价格
            cost = Price_flamethrower_array[FlamethrowerLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            FlamethrowerLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL2", FlamethrowerLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Dama_flamethrower", Dama_flamethrower_array[FlamethrowerLevel]);//设置武器威力系数
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL2");
            if(FlamethrowerLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[2] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow as MachinegunLevelUp, using WL5, the bounce tables, the "Dama_bounce" key and
/// weaponLevel slot 5.
/// </summary>
public void BounceLevelUp()//热塑弹升级
{
    if (BounceLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_bounce_array[BounceLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (BounceLevel < 10 && Crystal >= Price_bounce_array[BounceLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            UI.Jiesuo.DoAnim(0);//解锁

            Crystal -= Price_bounce_array[BounceLevel + 1];//每升一级就减去该等级的价格
            cost = Price_bounce_array[BounceLevel + 1];//统计
            // The level rises before "Cost" is updated here. The result is unchanged, because cost
            // was already taken from the old level + 1 on the line above.
            BounceLevel += 1;
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL5", BounceLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Dama_bounce", Dama_bounce_array[BounceLevel]);//设置武器威力系数
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL5");
            if(BounceLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[5] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow for the HP stat (WL8, weaponLevel slot 8), but without the Jiesuo animation. The saved
/// "HP" value is Rate_HP_array at the new level.
/// </summary>
public void HPLevelUp()//增加血量
{
    if (HPLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_HP_array[HPLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (HPLevel < 10 && Crystal >= Price_HP_array[HPLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            Crystal -= Price_HP_array[HPLevel + 1];//每升一级就减去该等级的价格
            cost = Price_HP_array[HPLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            HPLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL8", HPLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("HP", Rate_HP_array[HPLevel]);//设置武器威力系数
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL8");
            // The HP label shows the raw rate through float.ToString, so its format follows the
            // device's current culture.
            HPLevelText.Text = Rate_HP_array[HPLevel].ToString();//文字变化
            if(HPLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[8] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow for the Speed stat (WL9, weaponLevel slot 9), without the Jiesuo animation. "Speed" is
/// saved as Rate_Speed_array at the new level.
/// </summary>
public void SpeedLevelUp()//提高速度
{
    if (SpeedLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_Speed_array[SpeedLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (SpeedLevel < 10 && Crystal >= Price_Speed_array[SpeedLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            Crystal -= Price_Speed_array[SpeedLevel + 1];//每升一级就减去该等级的价格
            cost = Price_Speed_array[SpeedLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            SpeedLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL9", SpeedLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Speed", Rate_Speed_array[SpeedLevel]);//设置武器威力系数
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL9");
            // The label shows the rate above 2 as a percentage plus one, with the cast applied
            // after the +1: a rate of 2.5 gives 0.5 * 100 + 1 = 51, shown as "51%".
            SpeedLevelText.Text = (int)((Rate_Speed_array[SpeedLevel] - 2f) * 100f + 1f) + "%";//文字变化
            if(SpeedLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[9] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Same flow for the Dama stat (WL7, weaponLevel slot 7), without the Jiesuo animation. "Dama" is
/// saved as Rate_Dama_array at the new level.
/// </summary>
public void DamaLevelUp()//提高攻击
{
    if (DamaLevel <= 9)
    {
        HideShengji();
        if (Crystal < Price_Dama_array[DamaLevel + 1])
        {
            MoreCrystalPanel.BringIn();
            BlockPanel.BringIn();
        }
        if (DamaLevel < 10 && Crystal >= Price_Dama_array[DamaLevel + 1])
        {
            UI.Kuang[UI.WeaponSelectIndex].DoAnim(3);//升级选择框放大初始化
            Crystal -= Price_Dama_array[DamaLevel + 1];//每升一级就减去该等级的价格
            cost = Price_Dama_array[DamaLevel + 1];//统计
            PlayerPrefs.SetInt("Cost", PlayerPrefs.GetInt("Cost") + cost);
            DamaLevel += 1;
            PlayerPrefs.SetInt("Crystal", Crystal);
            PlayerPrefs.SetInt("WL7", DamaLevel);//设置新的武器等级
            PlayerPrefs.SetFloat("Dama", Rate_Dama_array[DamaLevel]);//设置武器威力系数
            LevelIndex.Text = "Level:" + PlayerPrefs.GetInt("WL7");
            // Here the +1 comes after truncation, unlike the Speed label: a rate of 1.25 gives 25
            // + 1 = 26, shown as "26%". For fractional percentages the two formulas can round
            // differently.
            DamaLevelText.Text = ((int)((Rate_Dama_array[DamaLevel] - 1f) * 100f) + 1) + "%";//文字变化
            if(DamaLevel<10)
            {
                UI.WeaponReset();//重置升级界面
            }
            else
            {
                UI.Crystal.Text = Crystal.ToString();
                UI.weaponLevel[7] = 10;
            }
        }
    }
    else
    {
        LevelIndex.Text = string.Empty;
        AppearShengji();
    }
}
/// <summary>
/// Closes both panels, with the quit sound when it is enabled, and then hands control to UI.StD.
/// </summary>
void MoreCrystal()
{
    Quit();
    UI.StD();
}
void Quit()
{
    // The sound plays only when PlayerMove.SoundIndex is 0, but the panels close either way.
    if (PlayerMove.SoundIndex == 0)
    {
        soundQuit.audio.Play();
    }
    BlockPanel.Dismiss();
    MoreCrystalPanel.Dismiss();
}
/// <summary>
/// Runs at the start of every upgrade attempt below level 10. It calls LevelText.Hide(false), sets
/// the price and upgrade labels to z -200 and Shengjiman to z 100, and keeps each x and y.
/// </summary>
public void HideShengji()
{
    LevelText.Hide(false);
    priceText.transform.localPosition = new Vector3(priceText.transform.localPosition.x, priceText.transform.localPosition.y, -200);
    shengjiText.transform.localPosition = new Vector3(shengjiText.transform.localPosition.x, shengjiText.transform.localPosition.y, -200);//升级写文字隐藏

    Shengjiman.transform.localPosition = new Vector3(Shengjiman.transform.localPosition.x, Shengjiman.transform.localPosition.y, 100);
}
/// <summary>
/// Counterpart of HideShengji, used when a level is already 10. It calls LevelText.Hide(true), sets
/// the price and upgrade labels to z 100 and Shengjiman to z -203.463. If any depth changes, the
/// two methods must change together.
/// </summary>
public void AppearShengji()
{
    LevelText.Hide(true);
    //升级信息
    priceText.transform.localPosition = new Vector3(priceText.transform.localPosition.x, priceText.transform.localPosition.y, 100);
    
    shengjiText.transform.localPosition = new Vector3(shengjiText.transform.localPosition.x, shengjiText.transform.localPosition.y, 100);

    Shengjiman.transform.localPosition = new Vector3(Shengjiman.transform.localPosition.x, Shengjiman.transform.localPosition.y, -203.463f);//升级满
}
}
