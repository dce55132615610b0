/*
 * The owning client sends a Fire RPC to the server on left click. The server then rewinds remote
 * players to the message's timestamp and casts a 100-unit ray forward against HitLayers. Any
 * collider the ray hits is sent TakeDamage. Players are then restored, so lag-compensated hits are
 * resolved only on the server.
 */
using UnityEngine;

public class WeaponScript : MonoBehaviour {
    public float Damage = 10;
    public LayerMask HitLayers = -1;
    
    private void Update() {
        if (networkView.isMine && Input.GetMouseButtonDown(0)) {
            if (Network.isServer) {
                // Both branches send the same RPC to the server, so a host also fires through the
                // RPC path.
                networkView.RPC("Fire", RPCMode.Server);
            }
            else {
                networkView.RPC("Fire", RPCMode.Server);
            }
        }
    }
    private void Fire() {
    }
    [RPC]
    private void Fire(NetworkMessageInfo info) {
        if (!Network.isServer) {
            return;
        }
        // Rewind all remote players
        NetworkPlayer.RewindAll(info.timestamp);
        
        // Fire a raycast that hits all the world colliders, and all remote player colliders
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 100, HitLayers)) {
            // Inform any Damage script that it was hit
            hit.collider.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
        }
        // Restore all remote players to their current position
        NetworkPlayer.RestoreAll();
    }
}
