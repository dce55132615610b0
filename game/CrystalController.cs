/*
 * Drops crystal pickups where the owner NavMesh died. Two seconds after Start, each frame checks
 * whether the owner is dead, flagged isreborn and not isZibao. It then consumes that flag, rolls a
 * count with EnmKind, moves itself to the owner's recorded pose, marks random slots in pos, and
 * reveals crystals there at y 0.2. Each revealed crystal is tracked in timer1Shown or timer2Shown.
 * The matching 100-second timer hides the tracked crystals and moves them to z 1000.
 */
using UnityEngine;
using System.Collections;

public class CrystalController : MonoBehaviour {
	public TankCollider TankColCode;
	public NavMesh Owner;
	public Transform[] CrystalPos=new Transform[6];
	public PackedSprite[] CrystalPic=new PackedSprite[3];//水晶的精灵
	public UIPanel[] CrystalPl=new UIPanel[3];
	private int num;//总共开的水晶数
	/// <summary>
	/// 1 marks a slot picked by SetPosition. It is reset once a crystal takes that slot.
	/// </summary>
	private int[] pos=new int[6];//,标志数组
	private int cur;
	private Transform CrystalPosFather;
	private int[] timer1Shown=new int[11];
	private float timer1;//秒计
	private bool timer1Start;
	private int[] timer2Shown=new int[11];
	private float timer2;//秒计
	private bool timer2Start;
	public bool crsControlStart;

	// Use this for initialization
	void Start () {
		TankColCode=GameObject.Find("Tank").GetComponent<TankCollider>();
		cur=1;
		CrystalPosFather=this.transform;
		num=0;
		crsControlStart=false;
		for(int i=0;i<pos.Length;i++){
			pos[i]=0;
		}
		// Panel 0 is left as it is, since crystal indices start at 1.
		for(int j=1;j<CrystalPl.Length;j++){
			CrystalPl[j].Dismiss();
		}
		StartCoroutine(CrsControlStart());
	}
	
	// Update is called once per frame
	void Update () {
		if(crsControlStart && Owner.isDead && Owner.isreborn && !Owner.isZibao){
			Owner.isreborn=false;//必须加上，否则会重生成没有位置时水晶出现的位置错误的Bug
			num=EnmKind(Owner.transform.parent.name);
			CrystalPosFather.transform.position=Owner.CrsBornPos;
			// CrsBornRot holds the owner's rotation as Euler angles.
			CrystalPosFather.transform.rotation=Quaternion.Euler(Owner.CrsBornRot);
			ClearPosition();
			SetPosition();
			// Example: with num 1, a hidden CrystalPic[1] is shown and timed by timer1. If it is
			// already showing, CrystalPic[2] is used and timed by timer2.
			for(int i=1;i<=num;i++){
				if(CrystalPic[i].IsHidden()){
					CrystalPic[i].Hide(false);
					CrystalPic[i].collider.enabled=true;
					CrystalPl[i].BringIn();
					timer1Shown[i]=1;//数组表标志：水晶应该放进timer1Shown数组
					// Takes the first marked slot in index order.
					for(int j=0;j<pos.Length;j++){
						if(pos[j]==1){
							CrystalPic[i].transform.position=new Vector3(CrystalPos[j].transform.position.x,0.2f,CrystalPos[j].transform.position.z);
							pos[j]=0;//位置数组标志：水晶的位置
							break;
						}
					}
					timer1Start=true;
				}else if(!CrystalPic[i].IsHidden()){
					CrystalPic[i+num].Hide(false);
					CrystalPic[i+num].collider.enabled=true;
					CrystalPl[i+num].BringIn();
					timer2Shown[i+num]=1;//数组表标志：水晶应该放进timer2Shown数组
					for(int j=0;j<pos.Length;j++){
						if(pos[j]==1){
							CrystalPic[i+num].transform.position=new Vector3(CrystalPos[j].transform.position.x,0.2f,CrystalPos[j].transform.position.z);
							pos[j]=0;//位置数组标志：水晶的位置
							break;
						}
					}
					timer2Start=true;
				}
			}
		}
			// The timers advance on every frame once a crystal is shown.
			if(timer1Start){
				timer1+=Time.deltaTime;
				// The timer is shared and counts from the first crystal shown, so a crystal
				// revealed later in the same window is hidden sooner.
				if(timer1>100){
					timer1=0;
					// Checks indices 1 through 2*num, using num from the latest drop.
					for(int j=1;j<=2*num;j++){
						if(timer1Shown[j]==1){//从数组timer1Shown中将水晶推进地底
							CrystalPic[j].Hide(true);
							CrystalPic[j].collider.enabled=false;
							CrystalPic[j].transform.position=new Vector3(CrystalPos[j].transform.position.x,0.2f,1000);
							timer1Shown[j]=0;//数组清零
						}
					}
					timer1Start=false;
				}
			}
			if(timer2Start){
				timer2+=Time.deltaTime;
				if(timer2>100){
					timer2=0;
					for(int j=1;j<=2*num;j++){
						if(timer2Shown[j]==1){//从数组timer2Shown中将水晶推进地底
							CrystalPic[j].Hide(true);
							CrystalPic[j].collider.enabled=false;
							CrystalPic[j].transform.parent.position=new Vector3(CrystalPos[j].transform.position.x,0.2f,1000);
							timer2Shown[j]=0;//数组清零
						}
					}
					timer2Start=false;
				}
			}
	}
	
	void ClearPosition(){//位置随机表初始化
		for(int i=0;i<pos.Length;i++)
		{
			pos[i]=0;
		}
		cur=1;
	}
	void SetPosition(){//位置随机表设定
		// Recurses until num slots are marked. Random.Range(1,6) yields 1 to 5, and a draw that
		// hits a marked slot just retries.
		if(cur<=num){
			int b=Random.Range(1,6);
			if(pos[b]==0)
			{
				pos[b]=1;
				cur++;
			}
			SetPosition();
		}else
			return;
	}
	
	/// <summary>
	/// Delays crystal drops for 2 seconds after Start.
	/// </summary>
	IEnumerator CrsControlStart(){
		yield return new WaitForSeconds(2);
		crsControlStart=true;
	}

	int EnmKind(string name){
		int crystalCount=0;
		// Each name test can overwrite the count, giving 1 with a 1-in-10 roll. Other names give
		// 0.
		if(name.Contains("putong")||name.Contains("dazui")){
			if(Random.Range(0,10)<1)//生成概率为10%
			{crystalCount=1;}
			else
			{crystalCount=0;}
		}
		if(name.Contains("huojiandan")){
			if(Random.Range(0,10)<1)
			{crystalCount=1;}
			else
			{crystalCount=0;}
		}
		if(name.Contains("zhadan")){
			if(Random.Range(0,10)<1)
			{crystalCount=1;}
			else
			{crystalCount=0;}
		}
		return crystalCount;
	}
}
