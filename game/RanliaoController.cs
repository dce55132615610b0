using UnityEngine;

/// <summary>
/// A fuel depot (a "Wall" tagged "ranliao"): shots lower HP, and below 1 it blows up into its wreck.
/// </summary>
public class RanliaoController : MonoBehaviour {
	public PackedSprite Baozha;
	public PackedSprite Ranliao;
	public PackedSprite Canhai;
	public double HP;
	public bool isDead;
	public GameObject soundExp;

	void Start () {
		isDead = false;
		Canhai.Hide(true);
		HP = 100;
	}

	public void Dead() {
		if (PlayerMove.SoundIndex == 0)
			soundExp.audio.Play();

		Baozha.DoAnim(0);
		Ranliao.Hide(true);
		Canhai.Hide(false);
		isDead = true;
	}
}
