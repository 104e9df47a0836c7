// Levels 1-4, the run scene: the main camera with MainUi, MainSc_02 and GameStatic, the HUD and the run's panels.
using UnityEngine;
using static Build;

public static class Run
{
	public static void Build()
	{
	}
}
