/// <summary>
/// Network settings of this build.
/// </summary>
public static class NetworkHelper
{
	/// <summary>
	/// Service name of this build, shown in the bundle version ("SE Ver : 1.7.0").
	/// </summary>
	public static string name = "SE";

	/// <summary>
	/// true while the game is connected to its server; off until a login.
	/// </summary>
	public static bool bNetworkOnOff = false;

	public static void Init()
	{
		bNetworkOnOff = false;
		SDebug.Log("NetworkHelper Init : " + name);
	}
}
