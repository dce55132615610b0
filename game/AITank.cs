/*
 * Drives an enemy tank that chases the player through a NavMeshAgent, stops within a fixed
 * distance, picks a 2D body frame from its rotation and plays one randomly chosen gun's animation
 * 0 every physics step. Start picks the gun, creates a behaviour tree with this object as its
 * agent, then ticks that tree in its own timed loop, apart from the movement and animation work in
 * FixedUpdate.
 */
using UnityEngine;
using System.Collections;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

[RequireComponent(typeof(NavMeshAgent))]
/// <summary>
/// Tank AI 控制
/// </summary>
public class AITank : MonoBehaviour ,IAgent
{
    //平滑移动追逐的判断半径
   const   float   R_SQUARE  =   60f;
    //tank身体sprite
    public  PackedSprite tankBodySprite;
    //tank的6个炮筒
    public PackedSprite[] psGuns=new PackedSprite[6];

    //人物的坐标
    public Transform transPlayer;
    //已转过的身体角度
    float rotationY;

    //随机值
    int random;
    NavMeshAgent agent;
    Tree myTree;

 	/// <summary>
 	/// Random.value lies in [0, 1], so the scaled integer runs 0 to 10 and the remainder picks gun
 	/// 0 to 5. For example, 0.73 gives 7, and 7 % 6 = 1. Only that gun is switched on, and any of
 	/// the six slots can be chosen.
 	/// </summary>
 	IEnumerator Start ()
    {
        //随机生成炮筒
        random = (int)(Random.value * 10) % 6;
        psGuns[random].gameObject.SetActive(true);
        agent = gameObject.GetComponent<NavMeshAgent>();
        myTree = BLNewBehaveLibrary0.InstantiateTree(BLNewBehaveLibrary0.TreeType.Tank_Behave_Tree, this);

        while (Application.isPlaying && (null != myTree))
        {
            // Waits 1/Frequency seconds between ticks, so a frequency of 4 gives one tick every
            // 0.25 s. The loop ends when play stops or the tree is null.
            yield return new WaitForSeconds(1f / myTree.Frequency);
            AIUpdate();
        }
	}

 
    void AIUpdate()
    {
        //更新行为数
        myTree.Tick();
   }

    void FixedUpdate ()
    {
        //判断是否应该追逐
        if ((transform.position.x - transPlayer.position.x) * (transform.position.x - transPlayer.position.x) + (transform.position.z - transPlayer.position.z) * (transform.position.z - transPlayer.position.z) < R_SQUARE)
        {
            // The squared distance uses only x and z, so height is ignored, and R_SQUARE 60 is a
            // radius of about 7.75 units. With dx 6 and dz 5 the sum is 61, so the tank still
            // chases. Any closer, it targets its own position and halts.
            agent.SetDestination(transform.position);
        }
        else
        {
            agent.SetDestination(transPlayer.position);
        }

        //tank的身体朝向
        tankBodyUpdate();
        //罐子枪口开火
        psGuns[random].DoAnim(0);
    }

    /// <summary>
    /// 计算坦克身体朝向，设置身体动画
    /// </summary>
    void tankBodyUpdate()
    {
        // This is the quaternion's y component (the turn about the vertical axis), in [-1, 1], not
        // an angle in degrees.
        rotationY = transform.rotation.y;

        // Frames 0 to 18 follow descending bands of rotationY, each open at the bottom and closed
        // at the top. For example, 0.95 falls in (0.9239, 0.9537] and shows frame 4. Any value at
        // or below 0.0436, negatives included, shows frame 18.
        if ( rotationY > 0.999)  //359
        {
            tankBodySprite.DoAnim(0);
        }
        else if (rotationY > 0.9914 && rotationY <= 0.999)  //352
        {
            tankBodySprite.DoAnim(1);
        }
        else if (rotationY > 0.9763 && rotationY <= 0.9914)  //346
        {
            tankBodySprite.DoAnim(2);
        }
        else if (rotationY > 0.9537 && rotationY <= 0.9763)  //340
        {
            tankBodySprite.DoAnim(3);
        }
        else if (rotationY > 0.9239 && rotationY <= 0.9537)  //334
        {
            tankBodySprite.DoAnim(4);
        }
        else if (rotationY > 0.8870 && rotationY <= 0.9239)  //328
        {
            tankBodySprite.DoAnim(5);
        }
        else if (rotationY > 0.8434 && rotationY <= 0.8870)  //322
        {
            tankBodySprite.DoAnim(6);
        }
        else if (rotationY > 0.7934 && rotationY <= 0.8434)  //316
        {
            tankBodySprite.DoAnim(7);
        }
        else if (rotationY > 0.7373 && rotationY <= 0.7934)  //310
        {
            tankBodySprite.DoAnim(8);
        }
        else if (rotationY > 0.6756 && rotationY <= 0.7373)  //304
        {
            tankBodySprite.DoAnim(9);
        }
        else if (rotationY > 0.6088 && rotationY <= 0.6756)  //298
        {
            tankBodySprite.DoAnim(10);
        }
        else if (rotationY > 0.5373 && rotationY <= 0.6088)  //292
        {
            tankBodySprite.DoAnim(11);
        }
        else if (rotationY > 0.4617 && rotationY <= 0.5373)  //286
        {
            tankBodySprite.DoAnim(12);
        }
        else if (rotationY > 0.3827 && rotationY <= 0.4617)  //280
        {
            tankBodySprite.DoAnim(13);
        }
        else if (rotationY > 0.3007 && rotationY <= 0.3827)  //274
        {
            tankBodySprite.DoAnim(14);
        }
        else if (rotationY > 0.2164 && rotationY <= 0.3007)  //268
        {
            tankBodySprite.DoAnim(15);
        }
        else if (rotationY > 0.1305 && rotationY <= 0.2164)  //262
        {
            tankBodySprite.DoAnim(16);
        }
        else if (rotationY > 0.0436 && rotationY <= 0.1305)  //256
        {
            tankBodySprite.DoAnim(17);
        }
        else if (rotationY <= 0.0436)                       //250
        {
            tankBodySprite.DoAnim(18);
        }

    }

    /// <summary>
    /// These IAgent callbacks ignore their arguments. Reset does nothing, SelectTopPriority returns
    /// 0, Tick reports Running and TickattackAction reports Success.
    /// </summary>
    public void Reset(Tree sender)
    {
    }

    public int SelectTopPriority(Tree sender, params int[] IDs)
    {
        return 0;
    }

    public BehaveResult Tick(Tree sender, bool init)
    {
        return BehaveResult.Running;
    }

    public BehaveResult TickattackAction(Tree sender)
    {
        return BehaveResult.Success;
    }
}
