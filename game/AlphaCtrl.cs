/*
 * At start, sets centre and radius values on the shared material, changing every renderer using
 * it.
 */
using UnityEngine;

public class AlphaCtrl : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		gameObject.renderer.sharedMaterial.SetFloat("_CenterX",0.53f);
		gameObject.renderer.sharedMaterial.SetFloat("_CenterY",0.38f);
		gameObject.renderer.sharedMaterial.SetFloat("_Radius",0.07f);
	}
}
