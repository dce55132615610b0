/*
 * Moves this enemy toward the player and keeps a fixed pool of bullet copies cycling. Start clones
 * the Bullet template BULLETCOUNT times as children, with its local position and scale.
 * FixedUpdate moves each active copy forward. When a copy comes within the squared x–z distance of
 * the player, it plays the explosion there, deactivates the copy and returns it to its start
 * point. The next physics step turns that copy on again.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class BulletCtrl : MonoBehaviour
{
    //判断转向方向
	const  float  R_SQUARE  =  10f;
    const int BULLETCOUNT = 2;
    const int MOVESPEED = 10;

    //Player的位置坐标transform
    public Transform transPlayer;
    public GameObject Bullet;
    public PackedSprite psBulletBomb;
    public Transform transBulletBomb;

    NavMeshAgent agent;

    GameObject[] BulletClones = new GameObject[BULLETCOUNT];
    Transform[] transBulletClones = new Transform[BULLETCOUNT];    
    PackedSprite[] psBulletClones = new PackedSprite[BULLETCOUNT];    
    
    
    // Use this for initialization
	void Start () {
        agent = (NavMeshAgent)gameObject.GetComponent("NavMeshAgent");
        for (int i = 0; i < BULLETCOUNT; i++)
        {
            BulletClones[i] = (GameObject)Instantiate(Bullet);
            BulletClones[i].transform.parent = transform;
            BulletClones[i].transform.localPosition = Bullet.transform.localPosition;
            BulletClones[i].transform.localScale = Bullet.transform.localScale;

            psBulletClones[i] = (PackedSprite)BulletClones[i].GetComponent("PackedSprite");
            transBulletClones[i] = BulletClones[i].transform;
        }
	}
	
	// Use this for physics refresh
	void FixedUpdate ()
    {
        agent.SetDestination(transPlayer.position);

        for (int i = 0; i < BULLETCOUNT; i++)
        {
            if (BulletClones[i].activeSelf)
            {
                // On a hit, the explosion is moved to the bullet, and the bullet is deactivated
                // and parked back at its start on this enemy.
                if ((transBulletClones[i].position.x - transPlayer.position.x) * (transBulletClones[i].position.x - transPlayer.position.x) + (transBulletClones[i].position.z - transPlayer.position.z) * (transBulletClones[i].position.z - transPlayer.position.z) < R_SQUARE)
                {
                    transBulletBomb.position = transBulletClones[i].position;
                    psBulletBomb.DoAnim(0);
                    BulletClones[i].SetActive(false);
                    transBulletClones[i].localPosition = Bullet.transform.localPosition;
                }
                else
                {
                    // Translate moves along the copy's own forward axis, so at 10 units per second
                    // a 0.02 s physics step moves it 0.2 units.
                    transBulletClones[i].Translate(new Vector3(0,0,1) * R_SQUARE * Time.deltaTime);
                }
            }
            else
            {
                // A spent bullet is fired again from this enemy.
                BulletClones[i].SetActive(true);
            }
        }        
	}    
}
