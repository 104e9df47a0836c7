using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_MainInfroLoadsTheSave()
	{
		Game.Start("pregold=1234", "precry=56");
		new GameObject("MainInfro").AddComponent<MainInfro>();
		Host.Frames(1);
		Assert.Equal(1234, MainInfro.GoldNumber);
		Assert.Equal(56, MainInfro.CryNumber);
	}
}
