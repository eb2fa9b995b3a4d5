using UnityEngine;
using static Kit;

// Scene 2: the panel menu of MenuScript.
public static partial class MenuScene
{
	public static void Build()
	{
	}
}
