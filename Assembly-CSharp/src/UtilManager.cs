/*
 * Lazily creates one manager object that survives scene loads, holds a default profile texture and
 * downloads profile images for friend and ranking entries. Each public loader reads the entry's
 * load step and returns at once if it is LOADING or LOADEND; otherwise it either marks LOADING and
 * starts a download coroutine, or marks LOADEND straight away when there is nothing to fetch. The
 * coroutine hands the texture to the entry on success, logs on error, disposes the request and
 * sets LOADEND in both cases. An entry whose step stays LOADEND is not fetched again, even after a
 * failed download.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 각종 유틸을 모아보는 곳.
/// </summary>
public class UtilManager : MonoBehaviour 
{
	private	const string				NAME							= "__UtilManager";
	private	static	UtilManager			gInstance						= null;

	// 프로핑 이미지가 없을때 사용할 Default Image
	[HideInInspector]
	public		Texture2D				m_DefaultProfileTex				= null;

	/// <summary>
	/// Reuses an object found by name or creates one, then reuses or adds the component. Init is
	/// not called here, so m_DefaultProfileTex stays null until a caller runs Init.
	/// </summary>
	public static UtilManager Instance
	{
		get
		{ 
			if(gInstance == null ) 
			{
				GameObject obj = GameObject.Find(NAME);
				if (obj == null )
				{
					obj = new GameObject(NAME);
				}
				
				gInstance = obj.GetComponent<UtilManager>();
				if( gInstance == null)
					gInstance = obj.AddComponent<UtilManager>();
				
				DontDestroyOnLoad(gInstance.gameObject);
			}
			
			return gInstance; 
		}
	}

	// 다시 불려질 수 있으므로 초기화를 추가
	public void CleanForReload()
    {
    }

    /// <summary>
    /// Loads the fallback texture from the named asset bundle; it is cleared again in OnDestroy.
    /// </summary>
    public void Init()
    {
		m_DefaultProfileTex		= UIHelper.LoadTexture2D("UIs/__Basic/Img/", "UI_WaitRoom_028", "BasicUI.unity3d");
    }

	void Start ()
    {
	}

	void OnDestroy()
	{
		m_DefaultProfileTex		= null;
	}

	/// <summary>
	/// Suspends until the request finishes. On error no texture is set, but the step still becomes
	/// LOADEND, so the entry is not retried.
	/// </summary>
	IEnumerator LoadProfileImgTexture(PlayerDataManager.FriendBase fInfo)
	{
		WWW www = new WWW(fInfo.m_ProfilePath);
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
			fInfo.SetProfileTexture(www.texture);
		else
			SDebug.Log("Image Load Error : " + www.error + ", path :" + fInfo.m_ProfilePath);
		
		www.Dispose();
		www = null;
		
		fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}

	/**
	 * Player Data 하나에 대한 텍스쳐를 불러온다.
	 */
	public void	LoadProfileTexure(PlayerDataManager.FriendBase fInfo) 
    {
		// LOADING means a coroutine is already running for this entry; LOADEND means it finished
		// or was skipped.
		if(fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADING
		|| fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADEND)
			return;

		// 이미지를 보여줄 경우에만 load한다.
		fInfo.m_ShowProfile = true;

        // m_ShowProfile was forced true just above, so here only the path decides: an empty or
        // null path marks LOADEND with no download.
        if(fInfo.m_ShowProfile && !string.IsNullOrEmpty(fInfo.m_ProfilePath))
        {
			// Set before starting the coroutine, so a second call in the same frame hits the guard
			// and returns early.
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADING);
			StartCoroutine(LoadProfileImgTexture(fInfo));
        }
        else
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}

	//인피니티 탑 랭킹용 텍스쳐 로드
	IEnumerator LoadProfileImgTextureForIFRank(InfinityTowerUI.RankInfo fInfo)
	{
		// Same flow as the friend loader, using the tower rank entry type.
		WWW www = new WWW(fInfo.m_ProfilePath);
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
			fInfo.SetProfileTexture(www.texture);
		else
			SDebug.Log("Image Load Error : " + www.error + ", path :" + fInfo.m_ProfilePath);
		
		www.Dispose();
		www = null;
		
		fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	
	/**
	 * Player Data 하나에 대한 텍스쳐를 불러온다.
	 */
	public void LoadProfileTexureForIFRank(InfinityTowerUI.RankInfo fInfo) 
	{
		if(fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADING
			|| fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADEND)
			return;
		
		// Unlike the friend loader, this keeps the caller's m_ShowProfile. If it is false, the
		// entry is marked LOADEND, so setting it to true later has no effect while the step stays
		// LOADEND.
		if(fInfo.m_ShowProfile && !string.IsNullOrEmpty(fInfo.m_ProfilePath))
		{
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADING);
			StartCoroutine(LoadProfileImgTextureForIFRank(fInfo));
		}
		else
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	//PVP 개인랭킹 탑 랭킹용 텍스쳐 로드
	IEnumerator LoadProfileImgTextureForPvpPrivateRank(PvpPrivateUI.RankInfo fInfo)
	{
		// Same flow as the friend loader, for personal PvP rank entries.
		WWW www = new WWW(fInfo.m_ProfilePath);
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
			fInfo.SetProfileTexture(www.texture);
		else
			SDebug.Log("Image Load Error : " + www.error + ", path :" + fInfo.m_ProfilePath);
		
		www.Dispose();
		www = null;
		
		fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	
	/**
	 * Player Data 하나에 대한 텍스쳐를 불러온다.
	 */
	public void LoadProfileTexureForPvpPrivateRank(PvpPrivateUI.RankInfo fInfo) 
	{
		if(fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADING
			|| fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADEND)
			return;
		
		if(fInfo.m_ShowProfile && !string.IsNullOrEmpty(fInfo.m_ProfilePath))
		{
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADING);
			StartCoroutine(LoadProfileImgTextureForPvpPrivateRank(fInfo));
		}
		else
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	//PVP 팀랭킹 탑 랭킹용 텍스쳐 로드
	IEnumerator LoadProfileImgTextureForPvpTeamRank(PvpTeamUI.RankInfo fInfo)
	{
		// Same flow as the friend loader, for team PvP rank entries.
		WWW www = new WWW(fInfo.m_ProfilePath);
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
			fInfo.SetProfileTexture(www.texture);
		else
			SDebug.Log("Image Load Error : " + www.error + ", path :" + fInfo.m_ProfilePath);
		
		www.Dispose();
		www = null;
		
		fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	
	/**
	 * Player Data 하나에 대한 텍스쳐를 불러온다.
	 */
	public void LoadProfileTexureForPvpTeamRank(PvpTeamUI.RankInfo fInfo) 
	{
		if(fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADING
		   || fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADEND)
			return;
		
		if(fInfo.m_ShowProfile && !string.IsNullOrEmpty(fInfo.m_ProfilePath))
		{
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADING);
			StartCoroutine(LoadProfileImgTextureForPvpTeamRank(fInfo));
		}
		else
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	//포스 어드벤트 탑 랭킹용 텍스쳐 로드
	IEnumerator LoadProfileImgTextureForPosAdventRank(PosAdventUI.RankInfo fInfo)
	{
		// Same flow as the friend loader, for the remaining rank entry type.
		WWW www = new WWW(fInfo.m_ProfilePath);
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
			fInfo.SetProfileTexture(www.texture);
		else
			SDebug.Log("Image Load Error : " + www.error + ", path :" + fInfo.m_ProfilePath);
		
		www.Dispose();
		www = null;
		
		fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	
	/**
	 * Player Data 하나에 대한 텍스쳐를 불러온다.
	 */
	public void LoadProfileTexureForPosAdventRank(PosAdventUI.RankInfo fInfo) 
	{
		if(fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADING
		   || fInfo.GetTexLoadStep() == EnumDefine.LoadStepT.LOADEND)
			return;
		
		if(fInfo.m_ShowProfile && !string.IsNullOrEmpty(fInfo.m_ProfilePath))
		{
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADING);
			StartCoroutine(LoadProfileImgTextureForPosAdventRank(fInfo));
		}
		else
			fInfo.SetTexLoadStep(EnumDefine.LoadStepT.LOADEND);
	}
	
	/// <summary>
	/// Empty per-frame hook; all loading is driven by coroutines.
	/// </summary>
	void Update ()
    {
	}
}
