/// <summary>
/// Results of the current battle: the rank earned and the Infinity Tower score.
/// </summary>
public static class BattleManager
{
	private static EnumDefine.StageRankT m_Rank = EnumDefine.StageRankT.None;
	private static int m_IFTowerScore = 0;

	public static void SetRank(EnumDefine.StageRankT rankT) { m_Rank = rankT; }
	public static EnumDefine.StageRankT GetRank() { return m_Rank; }

	public static void SetIFTowerScore(int score) { m_IFTowerScore = score; }
	public static int GetIFTowerScore() { return m_IFTowerScore; }
}
