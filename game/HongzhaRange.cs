/*
 * Sets isHongzha when the object named Tank enters this trigger and clears it when the tank
 * leaves.
 */
using UnityEngine;

public class HongzhaRange : MonoBehaviour {
	public PlayerMove MainCode;
	public PackedSprite []Blood;
	[HideInInspector]
	public bool isHongzha;

	void Start () {
		isHongzha=false;
	}
	void OnTriggerExit(Collider X){
		if(X.gameObject.name=="Tank" && isHongzha){
			isHongzha=false;
		}
	}
	void OnTriggerEnter(Collider X){
		if(X.gameObject.name=="Tank" && !isHongzha){
			isHongzha=true;
		}
	}
}
