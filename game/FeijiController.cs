/*
 * Relays a plane's arrival at four waypoint triggers to the boss controller it shares state with,
 * handing the flight on to the next plane or, at the last point, to the boss's turn, and fires a
 * volley from six muzzle points.
 */
using UnityEngine;

public class FeijiController : MonoBehaviour {
	public Boss1Controller Boss2;
	public Transform []BP;
	public GameObject[]Bullet;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider X){
		// Acts only while FeijiIndex is 8 and FeijiNo matches the point; moving FeijiIndex to 9
		// keeps later contacts from restarting the flight.
		if(X.gameObject.name=="1PointO" && Boss2.FeijiNo==1 && Boss2.FeijiIndex==8){
			Boss2.FeijiIndex=9;
			Boss2.TrueFeiji=Boss2.Feiji2T;
			// The coroutine runs on this component, so it stops if this plane's object is
			// deactivated.
			StartCoroutine(Boss2.Feiji1Qifei());
		}
		if(X.gameObject.name=="2PointO" && Boss2.FeijiNo==2 && Boss2.FeijiIndex==8){
			Boss2.FeijiIndex=9;
			Boss2.TrueFeiji=Boss2.Feiji3T;
			StartCoroutine(Boss2.Feiji1Qifei());
		}
		if(X.gameObject.name=="3PointO" && Boss2.FeijiNo==3 && Boss2.FeijiIndex==8){
			Boss2.FeijiIndex=9;
			Boss2.TrueFeiji=Boss2.Feiji4T;
			StartCoroutine(Boss2.Feiji1Qifei());
		}
		if(X.gameObject.name=="4PointO" && Boss2.FeijiNo==4 && Boss2.FeijiIndex==8){
			Boss2.FeijiIndex=9;
			Boss2.IsTurn=true;
		}
	}
	public void Sheji(){
		// Starts at 1, so Bullet and BP need at least seven entries and index 0 is never fired.
		for(int i=1;i<7;i++){
			Bullet[i].SetActive(true);
			Bullet[i].transform.position=new Vector3(BP[i].position.x,BP[i].position.y,BP[i].position.z);
			Bullet[i].transform.rotation=new Quaternion(BP[i].rotation.x,BP[i].rotation.y,BP[i].rotation.z,BP[i].rotation.w);
		}
	}
}
