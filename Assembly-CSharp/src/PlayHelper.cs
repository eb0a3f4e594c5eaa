/// <summary>
/// Play state: town or battle, and the forced give-up of a battle.
/// </summary>
public static class PlayHelper
{
	private static bool m_bTownMode = false;

	/// <summary>
	/// Set by ForceGiveup; the battle ends as given up.
	/// </summary>
	public static bool m_bForceGiveup = false;

	public static void SetTownMode(bool bTown) { m_bTownMode = bTown; }
	public static bool IsTownMode() { return m_bTownMode; }

	public static void ForceGiveup()
	{
		m_bForceGiveup = true;
		SDebug.Log("PlayHelper ForceGiveup");
	}
}
