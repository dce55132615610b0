/*
 * A reusable cannon shell that flies forward at 10 units per second while the game is unpaused. It
 * applies fixed damage to tagged objects named Wall and destroys oil objects named Collider. On an
 * object named Enemy it deals no damage itself. Instead it parks at OP, deactivates, and activates
 * the CannonRange object at the enemy's position, whose own trigger applies the damage. It has no
 * firing method of its own.
 */
using UnityEngine;

public class CannonBullet : MonoBehaviour {
	GameObject myGameObject;
	Transform myTransform;
	public Transform OP;
	public Transform CannonRange;
	public Transform Danzhuofeiji;
	public PackedSprite DanzhuofeijiSprite;
	// Use this for initialization
	
	void Awake()
	{
		myGameObject=this.gameObject;
		myTransform=this.gameObject.transform;
		myGameObject.SetActive(false);
		
	}
	// Update is called once per frame
	void Update () {
		// Like the canister shell, this stops while the game is paused.
		if(PauseGameController.GetInstance().GetIsPaused())
		{
			return;
		}
		// Four units per second slower than the canister shell's 15.
		myTransform.Translate(Vector3.forward*10*Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider X)
	{
		// Reads "LI" from PlayerPrefs on every contact rather than caching it in Start.
		if(X.gameObject.tag=="feiji" && PlayerPrefs.GetInt("LI")==22){
			Danzhuofeiji.position=new Vector3(X.transform.position.x,X.transform.position.y,X.transform.position.z);
			DanzhuofeijiSprite.DoAnim(0);
			X.gameObject.GetComponent<FeijiController1>().HP-=30;
			if(X.gameObject.GetComponent<FeijiController1>().HP<1 && !X.gameObject.GetComponent<FeijiController1>().isDead){
				X.gameObject.GetComponent<FeijiController1>().Dead();
			}
		}
		// The amounts differ from the canister shell: duqi loses 20 and poor loses 100. Boxes are
		// handled only inside this branch, so a box must also be named Wall.
		if(X.gameObject.name=="Wall"){
			if(X.gameObject.tag=="icy"){
				if(!X.gameObject.GetComponent<icyBuilding>().isDead)
				{
					X.gameObject.GetComponent<icyBuilding>().Dead();
				}
			}
			if(X.gameObject.tag=="car" && !X.gameObject.GetComponent<CarController>().isDead)
			{
				X.gameObject.GetComponent<CarController>().Dead();
			}
			if(X.gameObject.tag == "duqi")
			{
				X.gameObject.GetComponent<DuqiController>().HP-=20;
				if(X.gameObject.GetComponent<DuqiController>().HP<1 && !X.gameObject.GetComponent<DuqiController>().isDead)
				{
					X.gameObject.GetComponent<DuqiController>().Dead();
				}
			}
			if(X.gameObject.tag == "ranliao")
			{
				X.gameObject.GetComponent<RanliaoController>().HP-=10;
				if(X.gameObject.GetComponent<RanliaoController>().HP<1 && !X.gameObject.GetComponent<RanliaoController>().isDead)
				{
					X.gameObject.GetComponent<RanliaoController>().Dead();
				}
			}
			if(X.gameObject.tag == "poor")
			{
				X.gameObject.GetComponent<poorBuilding>().HP-=100;
				if(X.gameObject.GetComponent<poorBuilding>().HP<1 && !X.gameObject.GetComponent<poorBuilding>().isDead)
				{
					X.gameObject.GetComponent<poorBuilding>().Dead();
				}
			}
			if(X.gameObject.tag == "jidiPoor")
			{
				X.gameObject.GetComponent<BinggongchangDead>().HP-=30;
				if(X.gameObject.GetComponent<BinggongchangDead>().HP<1 && !X.gameObject.GetComponent<BinggongchangDead>().isDead)
				{
					X.gameObject.GetComponent<BinggongchangDead>().Dead();
				}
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
		// Only an oil collider that is still alive parks the shell. A dead one lets it pass.
		if(X.gameObject.name=="Collider" && !X.gameObject.GetComponent<OilController>().isDead){
			X.gameObject.GetComponent<OilController>().Dead();
			myTransform.position=new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);

		}
		if(X.gameObject.name == "Enemy")
		{
			myTransform.position=new Vector3(OP.position.x,OP.position.y,OP.position.z);
			myGameObject.SetActive(false);
			// The shell is already inactive at this point, but CannonRange is a separate object,
			// so it still activates and moves to the enemy.
			CannonRange.gameObject.SetActive(true);
			CannonRange.position=new Vector3(X.transform.position.x,X.transform.position.y,X.transform.position.z);	
		}
	}
}
