/*
 * On start, network-instantiates the player prefab at this spawn point.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour {
    public GameObject PlayerObject;
    
    private void Start() {
        Network.Instantiate(PlayerObject, transform.position, transform.rotation, 0);
    }
}
