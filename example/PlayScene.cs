// The play scenes "play 1_1".."play 2_12", "play Boss_1", "play Boss_2": one layout, the level's data makes the difference.
using UnityEngine;

public static partial class Scenes
{
	static void Play()
	{
	}
}
