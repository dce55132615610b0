/*
 * Destructible building with 100 HP. Dead plays the explosion sound when PlayerMove.SoundIndex is
 * 0 and moves Exp one unit above A. It then plays the Baozha and Building animations, shows
 * Canhai, hides Shade and increments the persistent HouseCount.
 */
using UnityEngine;

public class poorBuilding : MonoBehaviour {
	public Transform Exp;
	public Transform A;
	public PackedSprite Baozha;
	public PackedSprite Building;
	public PackedSprite Shade;
	public PackedSprite Canhai;
	public double HP;
	public bool isDead;
	public GameObject soundExp;
	private int count;
	private int LevelIndex;
	
	void Start () {
		LevelIndex = PlayerPrefs.GetInt("LI");
		isDead = false;
		Canhai.Hide(true);
		HP = 100;
	}

	public void Dead() {
		if (PlayerMove.SoundIndex == 0)
			soundExp.audio.Play();

		Exp.position = new Vector3(A.position.x, A.position.y + 1, A.position.z);
		Baozha.DoAnim(0);
		Building.DoAnim(0);
		Canhai.Hide(false);
		Shade.Hide(true);
		isDead = true;
		
		count = PlayerPrefs.GetInt("HouseCount");
		count++;
		PlayerPrefs.SetInt("HouseCount", count);
		
		// On levels 2, 13 and 17, destroying the building also activates its first child, if it
		// has one.
		if (LevelIndex == 2 ||
			LevelIndex == 13 ||
			LevelIndex == 17)
        {
            if (transform.childCount > 0)
            {
                transform.GetChild(0).transform.gameObject.SetActive(true);
            }
        }
	}
}
