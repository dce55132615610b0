using UnityEngine;

/// <summary>
/// A picked-up crystal is moved away to z = 1000 15 seconds after isUsed is set, then shown again
/// for reuse.
/// </summary>
public class CrystalControllerNew : MonoBehaviour {
	public Transform CrsBornPos;
	public bool isUsed;
	public float timer;

	// Use this for initialization
	void Start () {
		CrsBornPos=this.transform;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(isUsed)
		{
			timer+=Time.deltaTime;
			if(timer>15)
			{
				timer=0;
				// z = 1000 puts it out of the play area instead of destroying it; its holder goes, as
				// the tank's pickup moves it, so the next drop brings the crystal along.
				this.transform.parent.position=new Vector3(transform.parent.position.x,transform.parent.position.y,1000);
				this.GetComponent<PackedSprite>().Hide(false);
				isUsed=false;
			}
		}
	}
}
