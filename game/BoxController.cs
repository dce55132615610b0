/*
 * Plays a box explosion and then reveals a random buff. Start calls Dead at once, which shows the
 * explosion at A, hides the box and chains two coroutines. After 0.5 s Buffi picks the buff.
 * BuffScaleChange then shows it, blinks BuffPanel twice and finally lets Update loop both
 * animations.
 */
using UnityEngine;
using System.Collections;

public class BoxController : MonoBehaviour {
	public Animation parentAnm;
	public Animation sonAnm;
	public UIPanel BoxWall;
	public UIPanel BuffPanel;
    public Transform Exp;
    public Transform A;
    public PackedSprite Baozha;
    public PackedSprite Box;
    public PackedSprite Buff;
    public double HP;
    public bool isDead;
    public int i;
	private bool anmMove;
	// Use this for initialization
	void Start () {
        isDead = false;
        HP = 100;
        Dead();
		anmMove = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (anmMove) {
			parentAnm.Play ();
			sonAnm.Play ();
		}
	}

    public void Dead()
    {
        Exp.position = new Vector3(A.position.x, A.position.y + 0.1f, A.position.z);
        Baozha.DoAnim(0);
        Box.Hide(true);
        isDead = true;
        StartCoroutine(Buffi());
    }

    IEnumerator Buffi()
    {
        yield return new WaitForSeconds(0.5f);
        // Integer Random.Range excludes its upper bound, so i is 0 to 3 and selects one of four
        // buff animations.
        i = Random.Range(0, 4);
        StartCoroutine(BuffScaleChange());
    }

    IEnumerator BuffScaleChange()
    {
        Buff.DoAnim(i);
        yield return new WaitForSeconds(0.5f);

		BuffPanel.BringIn();
		yield return new WaitForSeconds(0.02f);
		BuffPanel.Dismiss();
		yield return new WaitForSeconds(.20f);
		
		BuffPanel.BringIn();
		yield return new WaitForSeconds(0.02f);
		BuffPanel.Dismiss();
		yield return new WaitForSeconds(0.22f);
		// From here on, Update calls Play on both animations every frame.
		anmMove = true;
    }
}
