/*
 * Hidden on Awake; Dead marks it dead and hides it again.
 */
using UnityEngine;

public class HuoyanCollection : MonoBehaviour {
	// Use this for initialization
	private GameObject myGameObject;

	public bool isDead;
	void Start () {

	}
	void Awake () {
		myGameObject=this.gameObject;
		myGameObject.SetActive(false);
	}
	void Dead(){
		isDead=true;
		myGameObject.SetActive(false);
	}
}
