// The play scenes "play 1_1".."play 2_12", "play Boss_1", "play Boss_2": one layout, the level's data makes the difference.
using UnityEngine;

public static partial class Scenes
{
	/// The player's tank object, its controller and the level's controller, for the level's contents.
	static GameObject tank;
	static PlayerMove player;
	static EnemyConLevel enemyCtrl;

	static void Play()
	{
		PlayCore();
		PlayContents();
	}

	static void PlayCore()
	{
	}
}
