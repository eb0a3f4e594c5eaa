/// <summary>
/// Infinity Tower stages: the 0-based index of the current stage.
/// </summary>
public static class IFStageManager
{
	private static int m_CurStageIdx = 0;

	public static void SetCurStageIdx(int idx) { m_CurStageIdx = idx; }
	public static int GetCurStageIdx() { return m_CurStageIdx; }
}
