/*
 * Keeps an object pinned to FP's position. Every 0.3 s it also flips the object's rotation and
 * picks one of nine sprite frames from FP's y angle. The frame comes from how far that angle is
 * from 180 degrees, in bands 22.5 degrees wide. Update shares isFind and Timer between frames:
 * Timer raises isFind, the rotation and frame choice run once, and isFind is then cleared.
 */
using UnityEngine;

public class Boss_Aircraft : MonoBehaviour {
    public Transform FP;
    private Transform myTransform;
    public PackedSprite FJSprite;
    public bool isFind;
    public double Timer;
	void Start () {
        isFind = false;
	}
	
	void Awake () {
        myTransform = gameObject.transform;
	}
    void Update()
    {
        if (PauseGameController.GetInstance().GetIsPaused())
        {
            return;
        }
        myTransform.position = new Vector3(FP.position.x,FP.position.y,FP.position.z);



    // Timer resets to 0 rather than having 0.3 subtracted, so any time past 0.3 s is dropped each
    // cycle.
    Timer+=Time.deltaTime;
    if(Timer>0.3)
    {
        isFind=true;
        Timer=0;
    }


    if(isFind == true)
    {
        // The second check reads eulerAngles after the first assignment, so in one pass it can
        // overwrite what the first just set.
        if(myTransform.eulerAngles.y<180)
        {
            myTransform.rotation= new Quaternion(0, 0, 180, 0);//turnback
        }
        if (myTransform.eulerAngles.y >= 180)
        {
            myTransform.rotation = new Quaternion(0, 0, 0, 1);//turnback
        }



        // The bands are centred on multiples of 22.5 degrees away from 180. An FP yaw of 135 gives
        // |135-180| = 45, which falls in [33.75, 56.25) and plays frame 2. A yaw of 10 gives 170
        // and plays frame 8.
        if (Mathf.Abs(FP.eulerAngles.y - 180f) < 11.25)
        {
           FJSprite.PlayAnim(0);
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 11.25)
         {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 33.75)
            {
                FJSprite.PlayAnim(1);
            }
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f)>= 33.75)
        {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 56.25)
            {
                FJSprite.PlayAnim(2);
            }
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 56.25)
        {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 78.75)
            {
                FJSprite.PlayAnim(3);
            }
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 78.75)
        {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 101.25)
            {
                FJSprite.PlayAnim(4);
            }
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 101.25)
        {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 123.75)
            {
                FJSprite.PlayAnim(5);
            }
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 123.75)
        {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 146.25)
            {
                FJSprite.PlayAnim(6);
            }
        }

        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 146.25)
        {
            if (Mathf.Abs(FP.eulerAngles.y - 180f) < 168.75)
            {
                FJSprite.PlayAnim(7);
            }
        }

        // With eulerAngles.y in 0..360, the distance from 180 tops out at 180, so this open-ended
        // band covers 168.75 through 180.
        if (Mathf.Abs(FP.eulerAngles.y - 180f) >= 168.75)
        {
                FJSprite.PlayAnim(8);
        }

        isFind = false;
    }



    }
}
