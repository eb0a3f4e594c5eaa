using UnityEngine;

public static class AhHelper
{
    #region ~ Server Time Hack Check
    
    private static float m_PrevClientTime;
    private static uint m_PrevServerTime;

    #endregion

    #region ~ DataCheck

    private static float m_DataCheckTimer;
    private static int m_DataCheckCount;

    public static string m_AppNameKey = "EncDragon";
    private static int m_DataCheckUid = 164829;
    private static float m_DataCheckDelayMax = 5f;
    private static int m_DataCheckCountMax = 3;

    #endregion
    
    #region ~ Encrypt

    private static void Frac(float val, out int iDec, out float frac)
    {
        float integerPart = (int)val;
        frac = val - integerPart;
        iDec = (int)integerPart;
    }

    #endregion

    #region ~ GameSource
    
    public static void Init()
    {
        GeneralDefine.m_SB.Length = 0;
        GeneralDefine.m_SB.AppendFormat("{0}{1}", m_AppNameKey, Random.Range(0, 1000));
        m_AppNameKey = GeneralDefine.m_SB.ToString();

        SDebug.Log("Random Key: " + m_AppNameKey);
    }

    public static void Reset()
    {
        m_PrevClientTime = 0f;
        m_PrevServerTime = 0;

        m_DataCheckTimer = 0f;
        m_DataCheckCount = 0;
    }

    public static void Update(float delta)
    {
        m_DataCheckTimer -= delta;
        if (m_DataCheckTimer < 0f)
        {
            m_DataCheckTimer = 0f;
        }
    }
    
    public static void SendDataLog_InfinityTowerClear()
    {
        if (PlayerDataManager.GetAccountID() != m_DataCheckUid)
            return;

        int curStage = IFStageManager.GetCurStageIdx() + 1;
        int score = BattleManager.GetIFTowerScore();

        GeneralDefine.m_SB.Length = 0;
        GeneralDefine.m_SB.AppendFormat("{0}{1}{2}{3}{4}", PlayerDataManager.GetActiveJobT(), ": Stage=", curStage, ", Score=", score);

        SDebug.Log(GeneralDefine.m_SB.ToString());
        HttpSendHelper.Instance.SendMsg_DataCheck(0, GeneralDefine.m_SB.ToString());
    }

    public static void SendDataLog_HeroStat(_BaseHero hero)
    {
        if (PlayerDataManager.GetAccountID() != m_DataCheckUid)
            return;

        if (PlayerDataManager.GetGameModeT() != EnumDefine.GameModeT.INFINITY_TOWER)
            return;

        if (m_DataCheckTimer > 0f)
            return;
        if (m_DataCheckCount >= m_DataCheckCountMax)
            return;

        float att = hero.GetStatusBase(EnumDefine.BaseStatT.ATT);
        float def = hero.GetStatusBase(EnumDefine.BaseStatT.DEF);
        
        GeneralDefine.m_SB.Length = 0;
        GeneralDefine.m_SB.AppendFormat("{0}{1}{2}{3}{4}", hero.GetJobT(), ": Att=", att, ", Def=", def);
        
        SDebug.Log(GeneralDefine.m_SB.ToString());
        HttpSendHelper.Instance.SendMsg_DataCheck(0, GeneralDefine.m_SB.ToString());

        m_DataCheckCount++;
        m_DataCheckTimer = m_DataCheckDelayMax;
    }
    #endregion

    #region ~ NetworkSpeedCheck

    public static void OnHeartBeatChat(uint serverTime)
    {
        if (Application.loadedLevelName == "04_GameScene" || Application.loadedLevelName == "05_InfinityTowerScene")
        {
            if (m_PrevServerTime <= 0)
            {
                m_PrevServerTime = serverTime;
                m_PrevClientTime = Time.realtimeSinceStartup;
                NetworkCheckManager.Instance.GetCheckTime();
                return;
            }

            float sCheckTime = (serverTime - m_PrevServerTime) / 1000f;
            float cCheckTime = Time.realtimeSinceStartup - m_PrevClientTime;

            m_PrevServerTime = serverTime;
            m_PrevClientTime = Time.realtimeSinceStartup;

            float cCheck2SCheck = NetworkCheckManager.Instance.GetCheckTime() / sCheckTime;
            if (cCheck2SCheck > 1.5f)
            {
                SDebug.Log("Speed Hack Detected!");
                if (Application.loadedLevelName == "04_GameScene" || Application.loadedLevelName == "05_InfinityTowerScene")
                {
                    PlayHelper.ForceGiveup();
                }
            }
        }
    }

    #endregion

    #region ~ Encrypt
    
    public static int XEncInt(int val)
    {
        return val ^ m_AppNameKey.GetHashCode();
    }

    public static int XDecToInt(int val)
    {
        return val ^ m_AppNameKey.GetHashCode();
    }

    public static string EncFloat(float val)
    {
        int iDec;
        float frac;
        Frac(val, out iDec, out frac);

#if !UNITY_EDITOR
        iDec = iDec ^ m_AppNameKey.GetHashCode();
#endif
        GeneralDefine.m_SB.Length = 0;
        GeneralDefine.m_SB.AppendFormat("{0}{1}{2}", iDec, "_", frac);
        
        return GeneralDefine.m_SB.ToString();
    }

    public static float DecToFloat(string val)
    {
        if (val == null || val.Length <= 0)
            return 0f;

        string[] splits = val.Split('_');
        if (splits.Length != 2)
        {
            Debug.LogError("Invalid Enc val: " + val);
            return 0f;
        }

        int iDec = int.Parse(splits[0]);
        float frac = float.Parse(splits[1]);

#if !UNITY_EDITOR
        iDec = iDec ^ m_AppNameKey.GetHashCode();
#endif

        return (iDec + frac);
    }

    #endregion


}
