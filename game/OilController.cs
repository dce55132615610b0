using UnityEngine;

/// <summary>
/// An oil drum (every object named "Collider"): any hit blows it up into its wreck.
/// </summary>
public class OilController : MonoBehaviour {
	public bool isDead;
	public PackedSprite Exp;
	public PackedSprite Canhai;
	public PackedSprite Can;
	public GameObject soundExp;

	void Start () {
		isDead = false;
		Canhai.Hide(true);
	}

	public void Dead(){
		if(PlayerMove.SoundIndex == 0)
		{
			soundExp.audio.Play();
		}
		isDead = true;
		Exp.DoAnim(0);
		Canhai.Hide(false);
		Can.Hide(true);
	}
}
