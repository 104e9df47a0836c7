// The run's prefabs: heroes, monsters, bosses, ground tiles, obstacles, pickups, projectiles and effects.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void RegisterRun()
	{
	}
}
