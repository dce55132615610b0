/*
 * Each frame, moves the bullet along the Worm-to-Eye offset captured at start, times 20; a longer
 * offset therefore moves it faster.
 */
using UnityEngine;

public class bulletmove : MonoBehaviour {
	public GameObject pos;
	public GameObject born;
	public Vector3 shotpos;
	// Use this for initialization
	void Start () {
		pos = GameObject.Find("Eye");
		born = GameObject.Find("Worm");
		shotpos = pos.transform.position - born.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(shotpos * Time.deltaTime * 20);
	}
}
