using UnityEngine;

/// <summary>
/// No MonoBehaviour base, so Unity never calls Start or Update here.
/// </summary>
public class GameSettings {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
