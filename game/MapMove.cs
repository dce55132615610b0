/*
 * Scrolls the object left at 30 units per second and, once it passes LeftPoint's x, jumps it to
 * RightPoint, giving an endless looping strip.
 */
using UnityEngine;

public class MapMove : MonoBehaviour {

	private Transform myTransform;
	public Transform LeftPoint;
	public Transform RightPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake () {
		myTransform = gameObject.transform;
	}
	
	void Update () {
		myTransform.Translate(Vector3.left*30*Time.deltaTime);
		if(myTransform.position.x < LeftPoint.position.x)
		{
			myTransform.position = new Vector3(RightPoint.position.x,RightPoint.position.y,RightPoint.position.z);	
		}
	}
}
