using UnityEngine;

public class UIAdapter : MonoBehaviour {
	/// <summary>
	/// Only a camera reference is held; Start does nothing.
	/// </summary>
	public Transform UICamera;
    // Use this for initialization
    void Start()
    {
	}
}
