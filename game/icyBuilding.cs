/*
 * Destructible building whose HP starts at 60. Dead plays the Baozha animation, shows CanHai,
 * hides Shade and Own, and disables the collider so the building no longer collides.
 */
using UnityEngine;

public class icyBuilding : MonoBehaviour {
	public bool isDead;
	public double HP;
	public PackedSprite CanHai;
	public PackedSprite Shade;
	public PackedSprite Own;
	public PackedSprite Baozha;
	Transform myTransform;
	
	// Use this for initialization
	void Start () {
		HP = 60;
		isDead = false;
		CanHai.Hide(true);
		Shade.Hide(false);
		Own.Hide(false);
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Dead() {
		Baozha.DoAnim(0);
		isDead = true;
		CanHai.Hide(false);
		Shade.Hide(true);
		isDead = true;
		Own.Hide(true);
		myTransform.transform.collider.enabled = false;
	}
}
