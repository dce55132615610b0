using UnityEngine;

/// <summary>
/// A base building (a "Wall" tagged "jidiPoor"): shots lower HP, and below 1 it blows up into its
/// wreck.
/// </summary>
public class BinggongchangDead : MonoBehaviour {
	public PackedSprite Baozha;
	public PackedSprite Building;
	public PackedSprite Canhai;
	public double HP;
	public bool isDead;
	public GameObject soundExp;

	void Start () {
		isDead = false;
		Canhai.Hide(true);
		HP = 200;
	}

	public void Dead() {
		if (PlayerMove.SoundIndex == 0)
			soundExp.audio.Play();

		Baozha.DoAnim(0);
		Building.Hide(true);
		Canhai.Hide(false);
		isDead = true;
	}
}
