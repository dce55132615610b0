using UnityEngine;

public class HuoyanCollection : MonoBehaviour {
	// Use this for initialization
	private GameObject A;

	public bool isDead;
	void Start () {

	}
	/// <summary>
	/// Starts hidden; it must be activated before it shows.
	/// </summary>
	void Awake () {
		A=this.gameObject;
		A.SetActive(false);
	}
	void Dead(){
		isDead=true;
		A.SetActive(false);
	}
}
