/*
 * Spins the object about its own z axis at 100 degrees per second.
 */
using UnityEngine;

public class LoadingRCtrl : MonoBehaviour {
				
	void Update () {
		transform.Rotate(new Vector3(0, 0, -100) * Time.deltaTime);
	}
}
