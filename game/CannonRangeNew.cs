using UnityEngine;

/// <summary>
/// Blast area of an enemy cannon that damages the player on any trigger entry.
/// </summary>
public class CannonRangeNew : MonoBehaviour {
	public PlayerMove MainCode;
	public EnemyConLevel EnemyCtrl;
	public GameObject soundBloodWarning;
	public PackedSprite Blood;
	GameObject myGameObject;
	public Transform OP;
	public float Dama;
	public float DamaRate;
	public TankCollider TC;
	// Use this for initialization
	
	void Start () {
		Dama=EnemyCtrl.Emy3.Dama;
		DamaRate=PlayerPrefs.GetFloat("Dama");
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
		// Skipped while the shield is on or when HP is 0, so a dead player isn't hit twice.
		if(MainCode.myc.HP>0 && !MainCode.isHudun){
			MainCode.myc.HP-=Dama;
			// Warns below 30% of max HP, e.g. under 300 when HPupbound is 1000.
			if(MainCode.myc.HP<MainCode.HPupbound*0.3f){
				if(PlayerMove.SoundIndex == 0)
				{			
					soundBloodWarning.audio.Play();
				}
				Blood.PlayAnim(0);
			}
			
			MainCode.HPrefresh();
			if(MainCode.myc.HP<1){
				MainCode.HP.DoAnim(1);
				// Clamped to 0 so the HP display never shows a negative value.
				MainCode.myc.HP=0;
				MainCode.PlayerDead();
			}
		}
	}
}
