/*
 * Holds one private player transform field and no behaviour.
 */
using UnityEngine;


public class EnemyCtrl : MonoBehaviour {
    Transform transPlayer;
}
