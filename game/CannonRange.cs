/*
 * Area-damage trigger that CannonBullet activates at an enemy's position. For each object named
 * Enemy that it touches, it subtracts Dama*DamaRate*TC.MultiDama, using the same level 5 and level
 * 18 boss rules as the shells. This class does not deactivate itself.
 */
using UnityEngine;

public class CannonRange : MonoBehaviour {
	GameObject myGameObject;
	public Transform OP;
	public float Dama;
	public float DamaRate;
	public TankCollider TC;
	private int LevelIndex;
	// Use this for initialization
	
	void Start () {
		Dama=PlayerPrefs.GetFloat("Dama_cannon");
		DamaRate=PlayerPrefs.GetFloat("Dama");
		LevelIndex=PlayerPrefs.GetInt("LI");
		// With no save the default is 952. With DamaRate 1 and MultiDama 1, one hit removes 952
		// HP.
		if(Dama==0)
			Dama=952;
		if(DamaRate==0)
			DamaRate=1;
	}
	
	void Awake()
	{
		myGameObject=this.gameObject;
		myGameObject.SetActive(false);
		
	}

	
	void OnTriggerEnter(Collider X)
	{
		if(X.gameObject.name == "Enemy"){
			
			if(X.gameObject.tag == "boss" && LevelIndex!=5)
			{
				X.gameObject.GetComponent<Boss1Controller>().HP-=(Dama*DamaRate*TC.MultiDama);
				if(X.gameObject.GetComponent<Boss1Controller>().HP<1 && LevelIndex!=18)
					X.gameObject.GetComponent<Boss1Controller>().Dead();
			}
			else if(X.gameObject.tag != "boss")
			{
				X.gameObject.GetComponent<NavMesh>().HP-=(Dama*DamaRate*TC.MultiDama);
				if(X.gameObject.GetComponent<NavMesh>().HP<1)
					X.gameObject.GetComponent<NavMesh>().Dead();
			}
		}
	}
}
