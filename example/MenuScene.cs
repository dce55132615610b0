// The menu scene "UI".
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		Obj("UICtrl", null, typeof(UICtrl));
	}
}
