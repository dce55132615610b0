/*
 * Moves its object along its own forward axis at 15 units a second, frozen while the game is
 * paused, using the transform cached in Awake.
 */
using UnityEngine;

public class EnemyBullet_Daodan : MonoBehaviour
{
    private Transform myTransform;

	void Start ()
    {
	}

    void Awake() {
        myTransform = this.gameObject.transform;
    }
	
	void Update () {
       
        if (PauseGameController.GetInstance().GetIsPaused()) {
            return;
        }
        myTransform.Translate(Vector3.forward * 15 * Time.deltaTime);//往前飞行
	}
}
