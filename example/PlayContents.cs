// What the play scenes hold beside the tank and the enemies: scenery, hazards, pickups, bosses.
using UnityEngine;

public static partial class Scenes
{
	static void PlayContents()
	{
	}
}
