/*
 * Dead plays the explosion sound only when PlayerMove.SoundIndex is 0. It sets isDead, which the
 * shells check before calling Dead, and swaps the Can sprite for Canhai.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	public bool isDead;
	public PackedSprite Exp;
	public PackedSprite Canhai;
	public PackedSprite Can;
	public GameObject soundExp;
	public int SoundIndex;
	// Use this for initialization
	void Start () {
		SoundIndex=PlayerPrefs.GetInt("SoundIndex");
		isDead=false;
		Canhai.Hide(true);
	}
	
	public void Dead(){
		if(PlayerMove.SoundIndex == 0)
		{
			soundExp.audio.Play();
		}
		isDead=true;
		Exp.DoAnim(0);
		Canhai.Hide(false);
		Can.Hide(true);
	}
}
