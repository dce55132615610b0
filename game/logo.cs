/*
 * Asks the current Android activity to run CheckMusicEnable, waits one second and loads the "UI"
 * scene. MusicControl stores the music and sound preferences from a text flag.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {
	public Material logo;
	public Texture2D logo1;
	public Texture2D logo2;
	 
	
	// Use this for initialization
	IEnumerator Start () {
			using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					ajo.Call("CheckMusicEnable");	
				}
			}
		yield return  new WaitForSeconds(1f);
		Application.LoadLevel ("UI");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	 /// <summary>
	 /// The comparison is case-sensitive: only exactly "true" stores 0 for both keys, while "True"
	 /// or any other text stores 1. A null argument throws before anything is saved.
	 /// </summary>
	 public void MusicControl(string enable)
    {
		if(enable.Equals("true"))
		{
			PlayerPrefs.SetInt ("MusicIndex", 0);
			PlayerPrefs.SetInt ("SoundIndex", 0);
		}
		else
		{
			PlayerPrefs.SetInt ("MusicIndex", 1);
			PlayerPrefs.SetInt ("SoundIndex", 1);
		}
		
		PlayerPrefs.Save();
    }
}
