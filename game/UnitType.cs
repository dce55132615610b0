/*
 * Enumerates two unit kinds: Robot (0) and Alien (1).
 */
using UnityEngine;

public enum UnitType
{
    Robot, Alien
}
