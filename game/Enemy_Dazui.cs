/*
 * Fires this enemy's single shell after 3 seconds spent alive within 15 units, placing it at BP
 * with BP's rotation. A pause sets the timer to 0.5.
 */
using UnityEngine;

public class Enemy_Dazui : MonoBehaviour {

	public NavMesh Nav;
	public double Timer;
	public GameObject Bullet;
	public Transform BP;

	void Start () {
		Timer = 0;
	}
	

	void Update () {

		if ( PauseGameController.GetInstance().GetIsPaused() )
		{
			Timer = 0.5;
			return;
		}

		if (Nav.Dis < 15 && !Nav.isDead) {
			Timer = Timer + Time.deltaTime;
		}
		if (Timer > 3) {
			Sheji ();
			Timer = 0;
		}
		
	}
	void Sheji()
	{

		Bullet.SetActive(true);
		Bullet.transform.position = new Vector3(BP.position.x,BP.position.y,BP.position.z);
		Bullet.transform.rotation = new Quaternion (BP.transform.rotation.x, BP.transform.rotation.y, BP.transform.rotation.z, BP.transform.rotation.w);    
	}
}
