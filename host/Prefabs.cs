// The prefabs that the scripts load by their Resources.Load paths or hold in inspector fields, with blank placeholder art.
public static partial class Prefabs
{
	public static void Register()
	{
		RegisterMenu();
		RegisterRun();
	}
}
