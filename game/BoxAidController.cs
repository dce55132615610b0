using UnityEngine;
using System.Collections;

/// <summary>
/// Loops BoxWall2 in and out, 0.7 s each way, for as long as it is active.
/// </summary>
public class BoxAidController : MonoBehaviour {

	public UIPanel BoxWall2;

	private bool move;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flag stops a new cycle from starting until the current one has finished.
		if (!move) {
			move= true;
			StartCoroutine(Box2Move());
		}
	}
	IEnumerator Box2Move (){
		BoxWall2.BringIn();
		yield return new WaitForSeconds (0.7f);
		BoxWall2.Dismiss();
		yield return new WaitForSeconds (0.7f);
		move= false;
	}
	
	void Test(){
	}
}
