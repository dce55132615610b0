/*
 * Fetches the leaderboard over HTTP on Start and saves the raw response to player.txt under
 * persistent data. CreateRankWithLocalDb later builds a scroll list of up to 50 rows from that
 * file. The player's own rank is requested separately by nickname and mapped to a badge animation.
 * PostScores uploads scores through query-string GET requests and stores the reply code in the
 * static result. errorPull records how the last pull ended. All network calls are coroutines, so
 * their effects land on later frames.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;  
using System.IO;  
using JsonFx.Json;

public class HighScoreController : MonoBehaviour {
	public SpriteText myName;
	public SpriteText myRanking;
	public SpriteText myScore;
	public PackedSprite myLevel;
	
	public GameObject PrefabRankRow;
	public UIScrollList scrollList;
	/// <summary>
	/// Full path of the cached leaderboard file, set in Start; every read and write here needs
	/// Start to have run first.
	/// </summary>
	private string path;
	private StreamWriter sw;
	/// <summary>
	/// Base query URL ending in '?', so callers append key=value pairs directly.
	/// </summary>
	public string stringURL = "http://203.0.113.10:9090/?";
	/// <summary>
	/// Starts with 50 slots, but CreateRankWithLocalDb replaces it with an array of whatever length
	/// the cached JSON holds.
	/// </summary>
	private Player[] Players = new Player[50];
	private GameObject[] rankRows = new GameObject[50];
	/// <summary>
	/// 1 after a failed pull, 0 after a successful one; it starts at 0, so the list can be built
	/// before any pull completes.
	/// </summary>
	private int errorPull;

    /// <summary>
    /// Reply code of the last upload: -1 until a matching reply arrives, then 0, 1 or 2; static, so
    /// it is shared across instances.
    /// </summary>
    public static int result = -1;

    /// <summary>
    /// Shows the stored nickname and starts an asynchronous rank lookup; with no nickname the rank
    /// label gets a prompt instead. The score label is always refreshed from
    /// Achievement.ChengjiuScore.
    /// </summary>
    private void UpdateMyRank() {
        if (PlayerPrefs.HasKey("Nickname")) {
            string _my_name = PlayerPrefs.GetString("Nickname");
            StartCoroutine(GetRanking(_my_name));
			myName.Text = _my_name;
        }
        else {
			myRanking.Text = "请先上传";
        }
		myScore.Text = Achievement.ChengjiuScore().ToString();
    }
	
	public void CreateRank() {
	}
	
    public void CreateRankWithLocalDb() {
		// Needs both the cache file and a successful last pull; otherwise the native
		// network-failure dialog is shown instead of the list.
		if ( File.Exists(path) && errorPull == 0 ) {
			// The cache holds the raw pull response, parsed here as a JSON array of Player.
			Players = JsonReader.Deserialize<Player[]>(File.ReadAllText(path));
			
			SpriteText[] rankRowTexts = new SpriteText[3];
			PackedSprite[] alphas = new PackedSprite[0];
            
			// Clears the list first, so repeated calls do not append rows twice.
			scrollList.ClearList(true);
			for (int i = 0; i < 50 && i < Players.Length; i++) {
				// 列表
				rankRows[i] = Instantiate(PrefabRankRow) as GameObject;
				// Relies on the row prefab's child order: text 0 is the score, 1 the rank label, 2
				// the name.
				rankRowTexts = rankRows[i].GetComponentsInChildren<SpriteText>();
				rankRowTexts[2].Text = Players[i].Name;
				rankRowTexts[0].Text = Players[i].ScoreAchieve.ToString();
				// Rank labels are one-based, so index 0 shows rank 1.
				rankRowTexts[1].Text = "第" + (i + 1).ToString() + "名";
				
				// 等级 + 排名
				alphas = rankRows[i].GetComponentsInChildren<PackedSprite>();
				// Badge by zero-based index: 0-1 play 9, 2-5 play 8, 6-15 play 7, 16-30 play 6,
				// and 31-49 play 5.
				if ( i < 2 ) {
					alphas[0].PlayAnim(9);
				}
				else if ( i < 6 ) {
					alphas[0].PlayAnim(8);
				}
				else if ( i < 16 ) {
					alphas[0].PlayAnim(7);
				}
				else if ( i < 31 ) {
					alphas[0].PlayAnim(6);
				}
				else {
					alphas[0].PlayAnim(5);
				}
				
				scrollList.AddItem(rankRows[i]);
			}
			
			UpdateMyRank();
		}
		else {
			NativePlugin.PopupDialogNetworkFail();
		}
    }

    public void CreateRankWithRemoteDb() {

	}
	
	#region 字符串处理
	/// <summary>
	/// Percent-encodes the bytes of s in encoding e. ASCII letters, digits, '-' and '_' pass
	/// through, a space becomes '+', and every other byte becomes %XX in uppercase hex. For
	/// example, "a b" gives "a+b" and "a.b" gives "a%2Eb". A multibyte UTF-8 character yields one
	/// %XX per byte.
	/// </summary>
	public static string UrlEncode(string s, Encoding e)  
    {  
        StringBuilder builder = new StringBuilder();  
        foreach (byte b in e.GetBytes(s))  
        {  
            if (  
            //GetBytes(-)  
            (b == 0x2D) ||   
            //GetBytes(_)  
            (b == 0x5F) ||   
            //GetBytes(数字)  
            ((b >= 0x30) && (b <= 0x39)) ||   
            //GetBytes(大写字母)  
            ((b >= 0x41) && (b <= 0x5A)) ||   
            //GetBytes(小写字母)  
            ((b >= 0x61) && (b <= 0x7A))  
            )//保留字母数字和字符：-_  
            {  
                builder.Append((char)b);  
            }  
            //空格GetBytes(空格)可以编码为加号(+)  
            else if (b == 0x20)  
            {  
                builder.Append('+');  
            }  
            else  
            {  
                builder.Append('%');  
                builder.Append(b.ToString("X2"));  
            }  
        }  
        return builder.ToString();  
    } 
	#endregion
	
    public void Start() {
		// Ensures the cache file exists before the pull starts, and the pull overwrites it.
		path = Application.persistentDataPath + "/player.txt";
		if ( File.Exists(path) == false ) {
			File.WriteAllText(path, string.Empty);
		}
		StartCoroutine( GetScores() );		
    }
    
	public IEnumerator GetRanking(string name) {
        // Sends rank=1 with the UTF-8-encoded name; the reply is either a number or the same
        // prompt text used for players without a nickname.
        string rank_url = stringURL + "name=" + UrlEncode(name, System.Text.Encoding.UTF8) + "&rank=1";
        print("rank_url = " + rank_url);

        WWW www_rank = new WWW(rank_url);
        yield return www_rank;

        if (www_rank.error != null) {
            myRanking.Text = "网络错误";
        }
        else {
			if ( www_rank.text == "请先上传" ) {
				myRanking.Text = "请先上传";
			}
			else {
				int _rank = 0;
				// The reply is treated as zero-based and incremented. For example, reply 4 shows
				// rank 5 with badge 8. A reply that fails to parse stays 0 and shows rank 1.
				int.TryParse(www_rank.text, out _rank);
				_rank++;
				myRanking.Text = "第" + _rank.ToString() + "名";
				
				// Badge by one-based rank: 1 plays 9, 2-5 play 8, 6-15 play 7, 16-30 play 6, 31-50
				// play 5, 51-80 play 4, 81-110 play 3, 111-150 play 2, 151-200 play 1, and higher
				// ranks play 0.
				if ( _rank < 2 ) {
					myLevel.PlayAnim(9);
				}
				else if ( _rank < 6 ) {
					myLevel.PlayAnim(8);
				}
				else if ( _rank < 16 ) {
					myLevel.PlayAnim(7);
				}
				else if ( _rank < 31 ) {
					myLevel.PlayAnim(6);
				}
				else if ( _rank < 51 ) {
					myLevel.PlayAnim(5);
				}
				else if ( _rank < 81 ) {
					myLevel.PlayAnim(4);
				}
				else if ( _rank < 111 ) {
					myLevel.PlayAnim(3);
				}
				else if ( _rank < 151 ) {
					myLevel.PlayAnim(2);
				}
				else if ( _rank < 201 ) {
					myLevel.PlayAnim(1);
				}
				else {
					myLevel.PlayAnim(0);
				}
			}
        }
    }
	
    // 上传
    public IEnumerator PostScores( string name, int achieve, int endless ) {
        string post_url = string.Empty;
		
        // post request - push action
        if (PlayerPrefs.HasKey("Nickname")) {
            // The name argument, not the stored key, is what gets sent; signin is 0 when a
            // nickname is stored and 1 when none is, with the rest of the query identical.
            post_url = stringURL + "name=" + UrlEncode(name, System.Text.Encoding.UTF8) + "&scoreachieve=" + achieve.ToString()
                + "&scoreendless=" + endless.ToString() + "&signin=0";
			Debug.Log("post_url=" + post_url);
        }
        else {
            post_url = stringURL + "name=" + UrlEncode(name, System.Text.Encoding.UTF8) + "&scoreachieve=" + achieve.ToString()
                + "&scoreendless=" + endless.ToString() + "&signin=1";
			Debug.Log("post_url=" + post_url);
        }
		
		print(post_url);

        WWW www_push = new WWW(post_url);
        yield return www_push;

        if (www_push.error != null) {
            Debug.Log("服务器(push)无法访问: " + www_push.error);
        }
        else {
            // Only replies "0", "1" and "2" set result; a failed request or any other reply leaves
            // it unchanged.
            if (www_push.text == "0") {
                Debug.Log("昵称已存在,再选一个");
                result = 0;
            }
            if (www_push.text == "1") {
                Debug.Log("上传成功");
                result = 1;
            }
            if (www_push.text == "2") {
                Debug.Log("更新成功");
                result = 2;
            }
        }
    }

    void OnApplicationQuit() {
        Players = null;
        rankRows = null;
    }
	
	//每次进入游戏获得的最新服务器数据
	public IEnumerator GetScores() {
        // The response is stored verbatim and parsed later as a Player array.
        string pullURL = stringURL + "pull=1";
		
		WWW www_pull = new WWW(pullURL);
        yield return www_pull;
		
        if (www_pull.error != null) {
            Debug.Log("服务器(pull)无法访问: " + www_pull.error);
            // On failure the previous cache file is left as it was, and errorPull keeps it from
            // being shown.
            errorPull = 1;
        }
		else {
            errorPull = 0;
			
			sw = null;
			try {
				// false overwrites rather than appends; WriteLine adds a newline after the body.
				sw = new StreamWriter(path, false);
				sw.WriteLine(www_pull.text);
			}
            catch (Exception e) {  
                Debug.Log(e);   
            }  
            finally {  
                // Runs even if the write throws, so the file handle is released; sw is null only
                // when opening the file failed.
                if (sw != null) {  
                    sw.Flush();
                    sw.Close();
                }
            }
        }
	}
}
