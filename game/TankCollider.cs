/*
 * Sits on the player's tank and turns physics contacts into gameplay effects: damage from objects
 * tagged "zhadan", timed buffs from boxes, crystals and items saved to PlayerPrefs, and
 * level-specific win counts. Start reads the level number from PlayerPrefs "LI", and that number
 * decides which scene objects get looked up and which rules apply. Each box adds seconds to a
 * per-buff counter. A coroutine then counts the counter down once a second and undoes the buff at
 * zero. OnTriggerStay pulls crystals and "HuoyanCol" pickups toward the tank and counts them,
 * calling Win on the PlayerMove x once the level's target is reached.
 */
using UnityEngine;
using System.Collections;

public class TankCollider : MonoBehaviour {
	public PackedSprite KongxiNm;
    public PackedSprite DileiNm;
    public PackedSprite HudunNm;
    public PackedSprite JiuhuxiangNm;
	public PlayerMove x;
    public PackedSprite[] Blood;
    private PackedSprite BuffSprite1;
    private PackedSprite BuffSprite2;
    private PackedSprite BuffSprite3;
    private PackedSprite BuffSprite4;
	public EnemyConLevel EnemyCtrl;

    /// <summary>
    /// Damage taken per "zhadan" collision. Start copies it from EnemyCtrl.Emy4 only on some
    /// levels; on the rest it stays at 0.
    /// </summary>
    public float Dama=0f;
    /// <summary>
    /// Attack multiplier: 1.0 normally, 1.5 while the attack buff counter is above zero; jiagongji
    /// resets it to 1.0.
    /// </summary>
    public float MultiDama;
    /// <summary>
    /// Remaining seconds of the speed, attack, money and heal buffs. Each box adds 8, 8, 2 or 5,
    /// and the matching coroutine subtracts 1 per second.
    /// </summary>
    public int jiasuIndex, jiagongjiIndex, jiaqianIndex, jiaxueIndex;
    /// <summary>
    /// Set to 1 while the tank is inside a trigger named "AT" and back to 0 on exit; JGIndex does
    /// the same for "BossJG".
    /// </summary>
    public int airat = 0;
    public int JGIndex = 0;
    public int LevelIndex = 0;
    /// <summary>
    /// Running crystal total, written back to PlayerPrefs "Crystal" on every type-0 crystal pickup.
    /// </summary>
    public int Crystal;

    public bool zhadanZibao;
    private Collider temp;

    public GameObject soundCrystal;
    public GameObject soundAddHP;
    public GameObject soundAddMoney;
    public GameObject soundAddHudun;
    public GameObject soundAddAttack;

    /// <summary>
    /// Type-2 crystals picked up in this run; level 3 uses it as its win count.
    /// </summary>
    private int dileiCollect=0;
    /// <summary>
    /// Makes OnTriggerStay call Win only once for "DestinationBox".
    /// </summary>
    private bool isDestination;

    private Transform bloodNew;
    private int playOnce=0;

    public GameObject soundBloodWarning;

    public SpriteText InfoKongxi;
    public SpriteText InfoDilei;
    public SpriteText InfoHudun;
    public SpriteText InfoXiuLibao;
    public SpriteText InfoSpeed;
    public SpriteText InfoAttack;
    public SpriteText InfoHujia;

    public SpriteText EatCrsText;
    /// <summary>
    /// Crystal total at load, so level 20 can show only what was earned this run: 1000 at start and
    /// 1100 now shows "100 / 350".
    /// </summary>
    private int originCrs;
    private bool isWin=false;

    /// <summary>
    /// Shared pickup counter: level 4 counts type-2 crystals with it, and levels 2, 13 and 17 count
    /// "HuoyanCol" objects.
    /// </summary>
    private int num = 0;
    public int HuoyanCount = 0;
    public SpriteText HuoyanText;

    private UIPanel crystalTipPanel;

    void Start()
    {
        BuffSprite1 = GameObject.Find("Paota/BuffSprite1").GetComponent<PackedSprite>();
        BuffSprite2 = GameObject.Find("Paota/BuffSprite2").GetComponent<PackedSprite>();
        BuffSprite3 = GameObject.Find("Paota/BuffSprite3").GetComponent<PackedSprite>();
        BuffSprite4 = GameObject.Find("Paota/BuffSprite4").GetComponent<PackedSprite>();

        BuffSprite1.gameObject.SetActive(false);
        BuffSprite2.gameObject.SetActive(false);
        BuffSprite3.gameObject.SetActive(false);
        BuffSprite4.gameObject.SetActive(false);

        // Sets the crystal multiplier to 1 when the key is missing, so the first pickup on a fresh
        // install gives 25 × 1 rather than 25 × 0.
        if (!PlayerPrefs.HasKey("Beishu")) { PlayerPrefs.SetInt("Beishu", 1); }

        originCrs = PlayerPrefs.GetInt("Crystal");

        LevelIndex = PlayerPrefs.GetInt("LI");
        PlayerPrefs.SetInt("ZhadanKill", 0);
        dileiCollect = 0;

        // On these levels Music/Crystal is not looked up, and soundCrystal keeps whatever the
        // inspector assigned.
        if (LevelIndex != 11 && LevelIndex!=23 && LevelIndex != 18)
        {
            soundCrystal = GameObject.Find("Music/Crystal").gameObject;
        }

        soundBloodWarning = GameObject.Find("Music/BloodWarning").gameObject;

        airat = 0;
        JGIndex = 0;
        jiasuIndex = 0;
        jiagongjiIndex = 0;
        jiaqianIndex = 0;
        jiaxueIndex = 0;
        MultiDama = 1.0f;

        BuffSprite1.Hide(true);
        BuffSprite2.Hide(true);
        BuffSprite3.Hide(true);
        BuffSprite4.Hide(true);

        Crystal = PlayerPrefs.GetInt("Crystal");

        print("level = "+LevelIndex);
        // The info texts are looked up and hidden only outside these levels. Elsewhere they keep
        // their inspector values, and InfoDismiss skips any that are null.
        if (LevelIndex != 5 && LevelIndex != 11 && LevelIndex != 18 && LevelIndex != 21 && LevelIndex != 23 && LevelIndex != 17 && LevelIndex != 24)
        {
            InfoHudun = GameObject.Find("InfoHudun").GetComponent<SpriteText>();
            InfoDilei = GameObject.Find("InfoDilei").GetComponent<SpriteText>();
            InfoKongxi = GameObject.Find("InfoKongxi").GetComponent<SpriteText>();
            InfoXiuLibao = GameObject.Find("InfoXiuLiBao").GetComponent<SpriteText>();
            InfoAttack = GameObject.Find("InfoAttack").GetComponent<SpriteText>();
            InfoSpeed = GameObject.Find("InfoSpeed").GetComponent<SpriteText>();
            InfoHujia = GameObject.Find("InfoHujia").GetComponent<SpriteText>();

            InfoKongxi.Hide(true); InfoDilei.Hide(true); InfoHudun.Hide(true); InfoXiuLibao.Hide(true); InfoHujia.Hide(true);
            InfoSpeed.Hide(true); InfoAttack.Hide(true);
        }
        // Dama is copied from EnemyCtrl only on levels above 1 that are not in this list.
        if(LevelIndex>1 && LevelIndex!=5 && LevelIndex!=11 && LevelIndex != 7 &&LevelIndex!=9 && LevelIndex!=18 && LevelIndex!=23)
            Dama = EnemyCtrl.Emy4.Dama;

        bloodNew = GameObject.Find("Bloodnew").GetComponent<Transform>();
        bloodNew.localScale = new Vector3(40f, 23f, 23f);

        // Nonzero means the level 1 crystal tip has been shown. OnTriggerEnter sets it to 1 only
        // in memory.
        playOnce = PlayerPrefs.GetInt("PlayOnce");
        if (LevelIndex == 1)
        {
            // The tip panel exists only on level 1, the only level where ShowCrystalTip is
            // started.
            crystalTipPanel = GameObject.Find("crystalTipPanel").GetComponent<UIPanel>();
        }
    }

    void OnCollisionEnter(Collision X)
    {
        if (X.gameObject.tag == "zhadan")
        {
            // On level 8 each bomb counts as one kill. Setting NavMesh.isDead stops the same bomb
            // from being counted twice.
            if (this.LevelIndex == 8 && (!X.transform.GetComponent<NavMesh>().isDead))
            {
                x.KillEnemy++;
                X.transform.GetComponent<NavMesh>().isDead = true;
            }
            // While the shield is up or HP is already 0, no damage is taken, but the bomb still
            // detonates below.
            if (x.myc.HP > 0 && !x.isHudun)
            {
                x.myc.HP -= this.Dama;
                // Warning threshold is 30% of max HP: with HPupbound 100, HP 29 plays the warning
                // sound and the blood animation.
                if (x.myc.HP < x.HPupbound * 0.3f)
                {
                    if (PlayerMove.SoundIndex == 0)
                    {
                        soundBloodWarning.audio.Play();
                    }
                    Blood[0].PlayAnim(0);
                }
                x.HPrefresh();
                // HP below 1 counts as dead and is clamped to 0 before PlayerDead runs.
                if (x.myc.HP < 1)
                {
                    x.HP.DoAnim(1);
                    x.myc.HP = 0;
                    x.PlayerDead();
                }
            }
            zhadanZibao = true;
            X.collider.GetComponent<NavMesh>().isZibao = true;
            X.gameObject.GetComponent<NavMesh>().Dead();
        }
        // Every box gives 50 score; BoxController.i picks the buff: 0 money, 1 heal, 2 attack, 3
        // speed.
        if (X.gameObject.tag == "box" )
        {
            x.Score += 50;
            if (X.gameObject.GetComponent<BoxController>().i == 0)
            {
                if (PlayerMove.SoundIndex == 0)
                {
                    soundAddMoney.audio.Play();
                }
                // Each money, heal or attack box starts its own countdown chain, and every running
                // chain subtracts from the same counter.
                jiaqianIndex += 2;
                BuffSprite4.Hide(false);
                BuffSprite4.DoAnim(0);
                StartCoroutine(jiaqian());
            }
            if (X.gameObject.GetComponent<BoxController>().i == 1)
            {
                if (PlayerMove.SoundIndex == 0)
                {
                    soundAddHP.audio.Play();
                }
                jiaxueIndex += 5;
                BuffSprite3.Hide(false);
                BuffSprite3.DoAnim(0);
                StartCoroutine(jiaxue());
            }
            if (X.gameObject.GetComponent<BoxController>().i == 2)
            {
                if (PlayerMove.SoundIndex == 0)
                {
                    soundAddAttack.audio.Play();
                }
                jiagongjiIndex += 8;
                BuffSprite1.Hide(false);
                BuffSprite1.DoAnim(0);
                // Picking up more attack boxes adds time but never raises the multiplier above
                // 1.5.
                MultiDama = 1.5f;
                StartCoroutine(jiagongji());
                StartCoroutine(InfoDismiss(InfoAttack));
            }
            if (X.gameObject.GetComponent<BoxController>().i == 3)
            {
                // Speed is multiplied, and its one countdown started, only when no speed buff is
                // running, so stacking boxes never raises it above 1.5x; jiasu divides it back once
                // when the counter reaches 0.
                if (jiasuIndex == 0) { x.movespeed = x.movespeed * 1.5f; StartCoroutine(jiasu()); }
                jiasuIndex += 8;
                BuffSprite2.Hide(false);
                BuffSprite2.DoAnim(0);
                StartCoroutine(InfoDismiss(InfoSpeed));
            }
            X.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Ticks once a second and starts itself again while the counter is at least 1. From 2: after 1
    /// s it is 1, after 2 s it is 0 and the sprite hides.
    /// </summary>
    IEnumerator jiaqian()
    {
        yield return new WaitForSeconds(1.0f);
        jiaqianIndex -= 1;
        if (jiaqianIndex < 1)
        {
            jiaqianIndex = 0;
            BuffSprite4.Hide(true);
        }
        else
            StartCoroutine(jiaqian());
    }

    /// <summary>
    /// Each tick heals 4% of HPupbound, capped at the maximum, but only while alive and below max;
    /// a 5-tick box gives up to 20%.
    /// </summary>
    IEnumerator jiaxue()
    {
        yield return new WaitForSeconds(1.0f);
        jiaxueIndex -= 1;
        if (x.myc.HP > 0 && x.myc.HP < x.HPupbound)
        {
            x.myc.HP += x.HPupbound*0.04f;
            if (x.myc.HP > x.HPupbound)
            {
                x.myc.HP = x.HPupbound;
            }
            x.HPrefresh();
        }
        if (jiaxueIndex < 1)
        {
            jiaxueIndex = 0;
            BuffSprite3.Hide(true);
        }
        else
            StartCoroutine(jiaxue());
    }

    /// <summary>
    /// Restores MultiDama to 1.0 when the attack counter runs out.
    /// </summary>
    IEnumerator jiagongji()
    {
        yield return new WaitForSeconds(1.0f);
        jiagongjiIndex -= 1;
        if (jiagongjiIndex < 1)
        {
            jiagongjiIndex = 0;
            BuffSprite1.Hide(true);
            MultiDama = 1.0f;
        }
        else
            StartCoroutine(jiagongji());
    }

    /// <summary>
    /// Divides speed by 1.5 once at zero, undoing the single multiply done when the buff began.
    /// </summary>
    IEnumerator jiasu()
    {
        yield return new WaitForSeconds(1.0f);
        jiasuIndex -= 1;
        if (jiasuIndex < 1)
        {
            jiasuIndex = 0;
            BuffSprite2.Hide(true);
            x.movespeed = x.movespeed / 1.5f;
        }
        else
            StartCoroutine(jiasu());
    }

    /// <summary>
    /// Clamps the count to 0..10 and plays that animation index on the item sprite, so 13 shows
    /// frame 10.
    /// </summary>
    void Refresh(int num, PackedSprite Daoju)
    {
        if (num > 10)
        { num = 10; }
        if (num < 0)
        { num = 0; }
        if (num >= 0)
            Daoju.PlayAnim(num);
    }

    /// <summary>
    /// Unlike OnTriggerStay, this entry path calls Win for "DestinationBox" without checking
    /// isDestination.
    /// </summary>
    void OnTriggerEnter(Collider X)
    {
        if (X.gameObject.name == "DestinationBox")
        {
            x.Win();
        }

        if (X.gameObject.name == "AT")
        {
            airat = 1;
        }
        if (X.gameObject.name == "BossJG")
        {
            JGIndex = 1;
        }

        // The pickup type comes from the crystal's current PackedSprite animation: 0 is currency,
        // 1–4 are item counts.
        if(X.gameObject.name == "Crystal")
        {
            // Shows the tip only on the first crystal of level 1 while PlayOnce is 0.
            if (playOnce == 0 && LevelIndex == 1)
            {
                playOnce = 1;
                StartCoroutine(ShowCrystalTip());
            }
            x.Score += 1;
            if (PlayerMove.SoundIndex == 0)
            {
                soundCrystal.audio.Play();
            }
            X.GetComponent<Animation>().enabled = false;
            if (X == null) { return; };
            if (!X.GetComponent<PackedSprite>().IsHidden())
            {
                switch (X.GetComponent<PackedSprite>().CurAnimIndex)
                {
                    case 0:// Crystal
                        // Gain is 25 times the stored multiplier: with Beishu 2, each crystal adds
                        // 50.
                        Crystal += 25 * PlayerPrefs.GetInt("Beishu");
                        PlayerPrefs.SetInt("Crystal", Crystal);
                        if (LevelIndex == 20)
                        {
                            EatCrsText.Text = (this.Crystal - this.originCrs) + " / 350";
                        }
                        if (LevelIndex == 20 && (this.Crystal - this.originCrs>=350))
                        {
                            x.Win();
                        }
                        break;
                    case 1:
                        // Both the PN1 and NowPN1 keys go up by one, and only NowPN1 drives the
                        // displayed count.
                        int nPN1 = PlayerPrefs.GetInt("NowPN1");
                        int PN1 = PlayerPrefs.GetInt("PN1");
                        PN1 += 1;
                        nPN1 += 1;
                        PlayerPrefs.SetInt("PN1", PN1);
                        PlayerPrefs.SetInt("NowPN1", nPN1);
                        Refresh(nPN1, KongxiNm);
                        StartCoroutine(InfoDismiss(InfoKongxi));
                        break;
                    case 2:
                        int nPN2 = PlayerPrefs.GetInt("NowPN2");
                        int PN2 = PlayerPrefs.GetInt("PN2");
                        dileiCollect++;
                        PN2 += 1;
                        nPN2 += 1;
                        PlayerPrefs.SetInt("PN2", PN2);
                        PlayerPrefs.SetInt("NowPN2", nPN2);
                        // Level 3 is won by collecting exactly 10 type-2 crystals, counted through
                        // dileiCollect.
                        if (LevelIndex == 3)
                        {
                            HuoyanText.Text = " "+dileiCollect.ToString();
                            if (dileiCollect == 10)
                            {
                                x.Win();
                            }
                        }
                        Refresh(nPN2, DileiNm);
                        StartCoroutine(InfoDismiss(InfoDilei));
                        break;
                    case 3:
                        int nPN3 = PlayerPrefs.GetInt("NowPN3");
                        int PN3 = PlayerPrefs.GetInt("PN3");
                        PN3 += 1;
                        nPN3 += 1;
                        PlayerPrefs.SetInt("PN3", PN3);
                        PlayerPrefs.SetInt("NowPN3", nPN3);
                        Refresh(nPN3, HudunNm);
                        StartCoroutine(InfoDismiss(InfoHudun));
                        break;
                    case 4:
                        int PN4 = PlayerPrefs.GetInt("PN4");
                        int nPN4 = PlayerPrefs.GetInt("NowPN4");
                        PN4 += 1;
                        nPN4 += 1;
                        PlayerPrefs.SetInt("PN4", PN4);
                        PlayerPrefs.SetInt("NowPN4", nPN4);
                        Refresh(nPN4, this.JiuhuxiangNm);
                        StartCoroutine(InfoDismiss(InfoXiuLibao));
                        break;
                }
            }
        }
    }

    IEnumerator ShowCrystalTip()
    {
        crystalTipPanel.BringIn();
        yield return new WaitForSeconds(5.0f);
        crystalTipPanel.Dismiss();
    }

    /// <summary>
    /// Runs every physics step while overlapping, so pickups are pulled in gradually rather than
    /// taken at once.
    /// </summary>
    void OnTriggerStay(Collider X)
    {
        if (X.gameObject.name == "DestinationBox" && !isDestination)
        {
            x.Win();
            isDestination = true;
        }

        if (X.gameObject.name == "Crystal")
        {

            // Lerp by deltaTime × 4 moves the crystal's parent that fraction of the remaining x/z
            // gap each step; at deltaTime 0.02, that is 8%.
            if(X.transform.parent.position.x != transform.position.x)
            {
            X.transform.parent.position = new Vector3(Mathf.Lerp(X.transform.parent.position.x, transform.position.x, Time.deltaTime *4.0f), X.transform.parent.position.y, Mathf.Lerp(X.transform.parent.position.z, transform.position.z, Time.deltaTime *4.0f));
            }
                // Converting to Vector2 drops z, so this compares only x and y positions.
                if (Vector2.Distance(X.transform.parent.position, transform.position) < 1.0f && !X.GetComponent<PackedSprite>().IsHidden())
                {
                    X.GetComponent<UIPanel>().Dismiss();
                    X.GetComponent<PackedSprite>().Hide(true);
                    // Moves the collected crystal to z = 1000, away from the play area.
                    X.transform.parent.position = new Vector3(X.transform.parent.position.x, X.transform.parent.position.y, 1000);// reset position
                    // On level 4, a type-2 crystal counts when either shine child is not yet
                    // eaten; both are then marked eaten so the next contact does not count it
                    // again.
                    if ((LevelIndex == 4 && X.gameObject.GetComponent<PackedSprite>().GetCurAnim().index == 2 && !X.transform.GetChild(0).GetComponent<CrystalShine>().isEat) ||
                        (LevelIndex == 4 && X.gameObject.GetComponent<PackedSprite>().GetCurAnim().index == 2 && !X.transform.GetChild(1).GetComponent<CrystalShine>().isEat))
                    {

                        num++;
                        HuoyanText.Text = " " + num.ToString() + "/ 10";
                        if (num == 10 && !isWin)
                        {
                            isWin = true;
                            x.Win();
                        }

                    }
                    X.transform.GetChild(0).GetComponent<CrystalShine>().isEat = true;
                    X.transform.GetChild(1).GetComponent<CrystalShine>().isEat = true;
            }
        }

        // Only levels 2, 13 and 17 collect "HuoyanCol" objects, and a pickup whose
        // HuoyanCollection is dead is ignored.
        if ((LevelIndex == 2 || LevelIndex == 13 || LevelIndex == 17) && X.gameObject.name == "HuoyanCol" && !X.GetComponent<HuoyanCollection>().isDead)
        {
            if (X.transform.position.x != transform.position.x)
            {
                X.transform.position = new Vector3(Mathf.Lerp(X.transform.position.x, transform.position.x, Time.deltaTime * 4.0f), X.transform.position.y, Mathf.Lerp(X.transform.position.z, transform.position.z, Time.deltaTime * 4.0f));
            }
                // Collected once z is within 0.5. Deactivating the object stops further contacts,
                // so each one is counted once.
                if (Mathf.Abs(X.transform.position.z - transform.position.z) < 0.5f)
                {
                    X.gameObject.SetActive(false);
                    num++;
                    if (LevelIndex == 2)
                    {
                        HuoyanText.Text = " " + num.ToString() + " / 8";
                    }
                    if (LevelIndex == 13)
                    {
                        HuoyanText.Text = " " + num.ToString() + " / 30";
                    }
                    if (LevelIndex == 17)
                    {
                        HuoyanText.Text = num.ToString() + " / 10";
                    }
                }
                // Targets are 8, 30 and 10; isWin stops Win from being called twice, and level 2
                // also sets WL2 to 1 on its first win.
                if (LevelIndex == 2 && num == 8 && !isWin)
                {
                    x.Win();
                    isWin = true;
                    if (PlayerPrefs.GetInt("WL2") == 0)
                    {
                        PlayerPrefs.SetInt("WL2", 1);
                    }
                }
                if (LevelIndex == 13 && num == 30 && !isWin)
                {
                    x.Win();
                    isWin = true;
                }
                if (LevelIndex == 17 && num == 10 && !isWin)
                {
                    x.Win();
                    isWin = true;
                }
            }
        }
    /// <summary>
    /// Clears the zone flags set in OnTriggerEnter.
    /// </summary>
    void OnTriggerExit(Collider X)
    {
        if (X.gameObject.name == "AT")
        {
            airat = 0;
        }
        if (X.gameObject.name == "BossJG")
        {
            JGIndex = 0;
        }
    }

    /// <summary>
    /// Shows the text for one second, then hides it again; null texts, from levels where Start
    /// skipped the lookup, are ignored.
    /// </summary>
    IEnumerator InfoDismiss(SpriteText text)
    {
        if(text != null)
        {
            text.Hide(false);
            yield return new WaitForSeconds(1.0f);
            text.Hide(true);
        }
    }
}
