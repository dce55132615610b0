/*
 * Server-authoritative health: only the server applies damage, ignores hits once health is zero,
 * clamps it at zero, drops the owner's connection on death, and pushes the new value to the other
 * peers through setHealth.
 */
using UnityEngine;

public class Damage : MonoBehaviour {
    public float Health = 100;

    private void TakeDamage(float damage) {
        if (!Network.isServer) {
            return;
        }
        if (Health <= 0) {
            return;
        }
        Health -= damage;
        if (Health <= 0) {
            Health = 0;
            Network.CloseConnection(networkView.owner, true);
        }
        networkView.RPC("setHealth", RPCMode.Others, Health);
    }
    [RPC]
    private void setHealth(float health) {
        Health = health;
    }
}
