/*
 * Boots the game from a splash scene: it shows one logo, plays a jingle, and runs one-time engine,
 * network, SDK and platform setup before moving on to the next scene. The flow is Awake, then
 * Start, then the InitAndLoad coroutine, which calls InitSystem. InitSystem asks iOS for the
 * language code, and the RecvSystemLanguageCode callback then runs the second stage,
 * InitSystem_Next. On Android, the native activity is asked for launch arguments, the carrier name
 * and cheat info, and it replies through the public Recv methods. Update leaves for the stored
 * scene once loading has ended and the jingle has stopped.
 */
using UnityEngine;
using System.Collections;

// 게임 구동 시 간단한 로딩 화면 처리
public class InitScene : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads: the first pass through InitSystem sets it, and any later
    /// load of this scene skips the one-time setup.
    /// </summary>
    private static bool m_bInit = false;

    public GameObject m_LogoJP;
    public GameObject m_LogoSE;
    public GameObject m_LogoGL;
    public GameObject m_LogoRB;

    /// <summary>
    /// Scene to load once startup is done; CheckSystemInit replaces it with the scene that asked
    /// for initialization, so the game returns there.
    /// </summary>
    private static string m_PrevScene = "01_LogoScene";

    public static string m_UUID = string.Empty;
    public static string m_RecvNetworkOperationName = string.Empty;
    public static string m_CheatName = string.Empty;
	public static string m_CheckInstalledTstore = string.Empty; // 티스토어 인스톨 체크용 추가

    private float m_PassTime = 0.0f;
    private bool m_bLoadEnd = false;

    public AudioSource m_PlayParkJingleSnd = null;

    public static bool IsInit()
    {
        return m_bInit;
    }

    void OnDestroy()
    {
        m_LogoJP = null;
        m_LogoSE = null;
        m_LogoGL = null;
        m_LogoRB = null;
    }

    void Awake()
    {
        // Runs in Awake, before Start and the coroutine, so Facebook and the Playpark object exist
        // before any later setup uses them.
        FacebookManager.Init();
		
		// 플레이파크 객체 싱글톤 처리
		GameObject oPlaypark = new GameObject("PlayparkSDK");
		oPlaypark.AddComponent<PlayparkSDK>();		
		// Kept across scene loads so the single PlayparkSDK component stays alive after this scene
		// is replaced.
		GameObject.DontDestroyOnLoad(oPlaypark);
    }

    // Use this for initialization
    void Start()
    {
        m_LogoJP.SetActive(false);
        m_LogoSE.SetActive(true);
        m_LogoGL.SetActive(false);
        m_LogoRB.SetActive(false);

        // Update waits on this clip, so how long it plays sets the shortest time the splash screen
        // stays up.
        m_PlayParkJingleSnd.Play();

        StartCoroutine(InitAndLoad());
    }

    IEnumerator InitAndLoad()
    {
        // Waits one short delay so the logo and jingle from Start are shown before the heavy setup
        // begins.
        yield return new WaitForSeconds(0.1f);

        if (Application.platform == RuntimePlatform.Android)
        {
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Stored in a shared field because every later Android call in this class, and the
            // NetCheck_Init call, goes through this activity.
            GeneralDefine.m_AndroidJavaActivity = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        }

        InitSystem();

        if (Application.platform == RuntimePlatform.Android)
        {
            // Each call names the object "_InitScene" and a Recv method of this class, plus a
            // launch-argument key; the reply arrives later through that method rather than as a
            // return value.
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_type", "type");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_item01", "item01");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_item02", "item02");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_item03", "item03");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_item04", "item04");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_MISPAccessToken", "access_token");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_MISPIDToken", "id_token");
            GeneralDefine.m_AndroidJavaActivity.Call("GetExecArgsInfo", "_InitScene", "RecvExecArgsInfo_MISPCode", "token_type");
            GeneralDefine.m_AndroidJavaActivity.Call("GetNetworkOperationName", "_InitScene", "RecvNetworkOperationName");

            GeneralDefine.m_AndroidJavaActivity.Call("CheckCheat", "_InitScene", "RecvCheatInfo");
        }
        
        // Runs after InitSystem, but InitSystem_Next may not have run yet, because it waits for
        // the language callback.
        UIManager.AttachCommonUIAll(GameObject.Find("UI Root/Camera"));
        TcpNetworks.Instance.InitMemoryStream();
        TcpChatNetworks.Instance.InitMemoryStream();
        NetMessageCoder.Instance.Init();
        NetworkCheckManager.Instance.Init();

        if (Application.platform == RuntimePlatform.Android)
        {
            GeneralDefine.m_AndroidJavaActivity.Call("NetCheck_Init");
        }


        // The device identifier is passed straight through the same RecvUUID handler that native
        // code could call.
        RecvUUID(SystemInfo.deviceUniqueIdentifier);

        // Only after this does Update consider leaving the scene.
        m_bLoadEnd = true;
    }

    public void InitSystem()
    {
        // Guard so that re-entering this scene after CheckSystemInit does not repeat the setup;
        // when the flag is already set, InitSystem_Next is not reached from here either.
        if (!m_bInit)
        {
            m_bInit = true;

            SPlayerPrefs.keys = new string[5];
            SPlayerPrefs.keys[0] = "PREFS_KEY_PLACEHOLDER_0";
            SPlayerPrefs.keys[1] = "PREFS_KEY_PLACEHOLDER_1";
            SPlayerPrefs.keys[2] = "PREFS_KEY_PLACEHOLDER_2";
            SPlayerPrefs.keys[3] = "PREFS_KEY_PLACEHOLDER_3";
            SPlayerPrefs.keys[4] = "PREFS_KEY_PLACEHOLDER_4";

            GeneralDefine.m_FriendUI_PrefabName = "PF_FriendUI_SE";

            NetworkHelper.Init();

            // 가로/세로 길이를 이용하여 비율값을 받도록 한다.
            // 비율값을 받아서 UI의 width를 비율 값만큼 증가시키도록 해야 한다.
            float defaultRatio = (float)GeneralDefine.m_UIDefaultW / (float)GeneralDefine.m_UIDefaultH;
            float ratio = (float)Screen.width / (float)Screen.height;

            // A screen narrower than the default UI aspect ratio needs adjusting. For example, if
            // the defaults were 1280x720 (about 1.78), a 1024x768 screen (about 1.33) would set
            // the flag, while a 2560x1440 screen (exactly 1.78) would not, because the comparison
            // is strict.
            if (ratio < defaultRatio)
            {
                GeneralDefine.m_bNeedScreenAdjust = true;
            }
            else
            {
                GeneralDefine.m_bNeedScreenAdjust = false;
            }
			


            AhHelper.Init();

            NetworkHelper.bNetworkOnOff = false;

            PlayerDataManager.SetRecvLoginPacket(false);

            // Clears the shared builder before use, because it holds whatever text an earlier
            // caller left in it.
            GeneralDefine.m_SB.Length = 0;
            GeneralDefine.m_SB.AppendFormat("{0} Ver : {1}", NetworkHelper.name, "1.7.0");
            PlayerDataManager.SetBundleVersion(GeneralDefine.m_SB.ToString());
            PlayerDataManager.SetMajorVersion(0);
            PlayerDataManager.SetMiddleVersion(12);
            PlayerDataManager.SetMinorVersion(1);

            Crypto.InitKey();

            // vSync is turned off so that targetFrameRate, rather than the display refresh, sets
            // the frame rate.
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = GeneralDefine.m_FrameRate;

            Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

            Time.timeScale = 1.0f;

            Random.seed = System.DateTime.Now.Millisecond;

            // The delay is given in seconds: 60*60*24*30 = 2,592,000, which is 30 days.
            Caching.expirationDelay = 60 * 60 * 24 * 30; // 1M Bundle 갱신주기

            CommonHelper.PrintDeviceInfo();
            IOSCommonManager.Instance.Init();
            IOSManager.Instance.Init();

            IOSManager.Instance.GetSystemLanguageCode(this.gameObject, "RecvSystemLanguageCode");
            // The setup ends here, and InitSystem_Next only runs when IOSManager calls
            // RecvSystemLanguageCode on this object.
            return; // 언어 재설정 후 호출
        }
    }

    // iOS의 국가별 언어 설정이 AnalyticsReportByIOS스크립트의 systemLanguageCode에 전달될 수 있는 아주 짧은 몇 프레임이 존재하므로
    // 언어재설정 관련 처리 이후에 다시 호출하게되어 재설정된 언어가 적용되도록 GetSystemLanguageCode를 호출하면 RecvSystemLanguageCode로 리턴됨
    public void RecvSystemLanguageCode()
    {
        InitSystem_Next();
    }

    /// <summary>
    /// Second stage: shop info, files, base UI, effects, sound, options and the third-party SDKs
    /// are set up only after the language is known, so they pick up the reset language.
    /// </summary>
    private void InitSystem_Next() // 시스템 초기화 2단계 , 언어 재설정 후
    {
        UIHelper.InitShopInfo();

        FileManager.init();
        UIManager.Init_BaseUI();

        FxManager.Init();   //파티클처리매니저 초기화
        SndManager.Init();  //사운드매니저 초기화
        ObjMsgRouter.Init(); //캐릭터상태 메시지처리
        OptionUI.LoadOptionInfo();


        ReceiverForNative.Instance.Init();
		GPGHelper.Init();
		TapjoyHelper.Init();
		PartyTrackHelper.Init();
		// Appsflyer
		AppsFlyerHelper.Init();

        // Playpark SDK 초기화
        PlayparkSDK.UseSandbox(false);
        PlayparkSDK.InitLogin("DRAGONENCOUNTER");
		VELLABEXConstants.LoginStatus oLoginStatus = PlayparkSDK.GetLoginStatus();
		// The login status is only logged here; no branch changes the flow.
		switch (oLoginStatus)
		{
			case VELLABEXConstants.LoginStatus.LoggedIn:
				SDebug.Log("PlayParkSDK : Logged In");
				break;
			case VELLABEXConstants.LoginStatus.LoggedOut:
				SDebug.Log("PlayParkSDK : Logged Out");
				break;
			case VELLABEXConstants.LoginStatus.Uninitialized:
				SDebug.Log("PlayParkSDK : Playpark SDK for Authentication not initialized");
				break;
		}
    }

    /// <summary>
    /// Other scenes call this with their own name: if startup has not run yet, it remembers that
    /// scene and loads the init scene, whose Update later loads the remembered scene again.
    /// </summary>
    public static void CheckSystemInit(string str)
    {
        if (!m_bInit)
        {
            m_PrevScene = str;
            ResetScene.LoadLevel("00_InitScene", false);            
        }
    }

    public void RecvUUID(string uuid)
    {
        SDebug.Log("UUID : " + uuid);
        m_UUID = uuid;
    }

    public void RecvGCMRegistID(string registID) // 푸시 알림을 위한 등록 ID 받기 
    {
        PlayerDataManager.SetGCMRegistID(registID);
        SDebug.Log("GCM RegistID : " + registID);
    }

    public void RecvExecArgsInfo_type(string recv)
    {
        PlayerDataManager.SetExecArgsType(recv);
        SDebug.Log("ExecArgsInfo Type : " + recv);
    }

    public void RecvExecArgsInfo_item01(string recv)
    {
        PlayerDataManager.SetExecArgsItem01(recv);
        SDebug.Log("ExecArgsInfo Item01 : " + recv);
    }

    public void RecvExecArgsInfo_item02(string recv)
    {
        PlayerDataManager.SetExecArgsItem02(recv);
        SDebug.Log("ExecArgsInfo Item02 : " + recv);
    }

    public void RecvExecArgsInfo_item03(string recv)
    {
        PlayerDataManager.SetExecArgsItem03(recv);
        SDebug.Log("ExecArgsInfo Item03 : " + recv);
    }

    public void RecvExecArgsInfo_item04(string recv)
    {
        PlayerDataManager.SetExecArgsItem04(recv);
        SDebug.Log("ExecArgsInfo Item04 : " + recv);
    }


    public void RecvExecArgsInfo_MISPAccessToken(string recv)
    {
        PlayerDataManager.SetExecArgsMISPAccessToken(recv);
        SDebug.Log("MISP RecvExecArgsInfo_MISPAccessToken : received");
    }


    public void RecvExecArgsInfo_MISPIDToken(string recv)
    {
        PlayerDataManager.SetExecArgsMISPIDToken(recv);
        SDebug.Log("MISP RecvExecArgsInfo_MISPIDToken : received");
    }

    public void RecvExecArgsInfo_MISPCode(string recv)
    {
        PlayerDataManager.SetExecArgsMISPCode(recv);
        SDebug.Log("MISP RecvExecArgsInfo_MISPCode : " + recv);
    }


    public void RecvNetworkOperationName(string networkOperationName)
    {
        m_RecvNetworkOperationName = networkOperationName;
    }

    public void RecvCheatInfo(string recv)
    {
        // An empty reply and any other reply are both stored as given, so m_CheatName simply
        // mirrors what native code sent.
        if (recv == string.Empty)
        {
            m_CheatName = string.Empty;
        }
        else
        {
            m_CheatName = recv;
        }
    }

    public void RecvCheckInstalledTStore(string resultStr)
    {
        m_CheckInstalledTstore = resultStr;
    }

    void Update()
    {
        // Accumulates the elapsed time, but no code here reads it.
        m_PassTime += Time.deltaTime;

        // Both conditions must hold: setup has finished and the jingle is no longer playing.
        if (m_bLoadEnd && !m_PlayParkJingleSnd.isPlaying)
        {
            if (m_PrevScene == "02_TitleScene")
            {
                // Returning to the title scene first books its Min process, so the title starts
                // from that step rather than its default.
                TitleScene.ReserveProcess(TitleScene.eProcess.Min);
            }

            ResetScene.LoadLevel(m_PrevScene, false);
        }
    }
}
