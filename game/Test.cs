using UnityEngine;

public class Test : MonoBehaviour
{
	public UnityEngine.NavMeshAgent[] navMeshs;
	public int[] testArray=new int[]{1,2,4,8,16,32};
	public int index=1;
	void DestoryObj(){	
		// Each call sets the area bit of testArray at index in the first agent's walkable area mask.
		navMeshs[0].walkableMask|=testArray[index];
	}
}
