// Level 0, the menu scene: the title layer over BigMap, the menu's panels and MainInfro.
using UnityEngine;
using static Build;

public static class Menu
{
	public static void Build()
	{
	}
}

public static partial class Prefabs
{
	static void RegisterMenu()
	{
	}
}
