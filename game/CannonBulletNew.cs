/*
 * Moves an enemy shell forward while the game is unpaused and reacts to what its trigger touches.
 * A wall hit deals damage or a kill chosen by the wall's tag, and a living oil barrel is killed.
 * After a wall, barrel or tank hit the shell is parked at OP and deactivated. A tank hit also
 * activates the CannonRange object at the tank's position.
 */
using UnityEngine;

/// <summary>
/// Enemy cannon shell; hitting the player tank spawns a CannonRangeNew blast.
/// </summary>
public class CannonBulletNew : MonoBehaviour {
	GameObject myGameObject;
	Transform myTransform;
	public Transform OP;
	public Transform CannonRange;
	// Use this for initialization
	
	void Awake()
	{
		myGameObject=this.gameObject;
		myTransform=this.gameObject.transform;
		// Hidden at load, so the shell stays inactive until another script activates and places
		// it.
		myGameObject.SetActive(false);	
	}
	// Update is called once per frame
	void Update ()
	{
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		// Translate works in local space, so the shell flies along its current facing at 10 units
		// per second.
		myTransform.Translate(Vector3.forward*10*Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider X)
	{
		// Every wall hit ends the shell: "icy" and "car" die at once, "duqi" loses 20 HP,
		// "ranliao" 10, "poor" and "box" 100.
		if(X.gameObject.name=="Wall"){
			if(X.gameObject.tag=="icy" && !X.gameObject.GetComponent<icyBuilding>().isDead)
				X.gameObject.GetComponent<icyBuilding>().Dead();
			if(X.gameObject.tag=="car" && !X.gameObject.GetComponent<CarController>().isDead)
				X.gameObject.GetComponent<CarController>().Dead();
			if(X.gameObject.tag == "duqi")
			{
				X.gameObject.GetComponent<DuqiController>().HP-=20;
				if(X.gameObject.GetComponent<DuqiController>().HP<1 && !X.gameObject.GetComponent<DuqiController>().isDead)
					X.gameObject.GetComponent<DuqiController>().Dead();
			}
			if(X.gameObject.tag == "ranliao")
			{
				X.gameObject.GetComponent<RanliaoController>().HP-=10;
				if(X.gameObject.GetComponent<RanliaoController>().HP<1 && !X.gameObject.GetComponent<RanliaoController>().isDead)
					X.gameObject.GetComponent<RanliaoController>().Dead();
			}
			if(X.gameObject.tag == "poor")
			{
				X.gameObject.GetComponent<poorBuilding>().HP-=100;
				if(X.gameObject.GetComponent<poorBuilding>().HP<1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
					X.gameObject.GetComponent<poorBuilding>().Dead();
			}
			if(X.gameObject.tag == "box" && !X.gameObject.GetComponent<BoxController>().isDead){
				X.gameObject.GetComponent<BoxController>().HP-=100;
				if(X.gameObject.GetComponent<BoxController>().HP<1 && !X.gameObject.GetComponent<BoxController>().isDead){
					X.gameObject.GetComponent<BoxController>().Dead();	
				}
			}
			myTransform.position=new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
		}
		// A dead barrel does not stop the shell.
		if(X.gameObject.name=="Collider" && !X.gameObject.GetComponent<OilController>().isDead){
			X.gameObject.GetComponent<OilController>().Dead();
			myTransform.position=new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
		}
		// Matches the object named "Tank", which is the player.
		if(X.gameObject.name == "Tank"){
			myTransform.position=new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
			// The shell is already hidden here, so one tank hit places only one blast.
			CannonRange.gameObject.SetActive(true);
			CannonRange.position=new Vector3(X.transform.position.x,X.transform.position.y,X.transform.position.z);	
		}
	}
}
