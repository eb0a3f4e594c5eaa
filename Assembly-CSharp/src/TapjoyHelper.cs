/// <summary>
/// Tapjoy offers: connects the SDK at boot.
/// </summary>
public static class TapjoyHelper
{
	public static void Init()
	{
		SDebug.Log("Tapjoy Connect");
		Tapjoy.Tapjoy.Connect();
	}
}
