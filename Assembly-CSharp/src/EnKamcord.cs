/*
 * Wraps the Kamcord recording plugin for the game. It subscribes handlers to the plugin's static
 * events while the component lives, and it checks Kamcord's enabled, recording and paused state
 * before starting, pausing, resuming or stopping. On stop it fills in share texts, the title and
 * developer metadata from the current game mode. StartRecording stores the start time that Stop
 * turns into the default title, Stop sets the recorded flag, and a successful upload callback
 * clears it again. All text is built in the shared GeneralDefine.m_SB builder, which is emptied
 * before each use.
 */
using UnityEngine;

public class EnKamcord : MonoBehaviour
{
	/// <summary>
	/// True from a Stop that ended a recording until an upload reports success; a failed upload
	/// leaves it set.
	/// </summary>
	public bool IsVideoRecorded()
	{
		return m_VideoRecorded;
	}

	/// <summary>
	/// Subscribes as soon as the component wakes; OnDestroy removes the same handlers again.
	/// </summary>
	void Awake()
	{
		RegisterCallbacks();
	}
	
	/// <summary>
	/// Limits sharing to the four listed targets and caps the maximum video length at 600.
	/// </summary>
	void Start()
	{
		
		// Build your own custom allowlist.
		Kamcord.SetShareTargets(
			Kamcord.ShareTarget.NicoNico,
			Kamcord.ShareTarget.Facebook,
			Kamcord.ShareTarget.Twitter,
			Kamcord.ShareTarget.YouTube
			);
        Kamcord.SetMaximumVideoLength(600);
	}

	/// <summary>
	/// The events are reached through the Kamcord type, so they are static and outlive this
	/// component. Each += here has a matching -= in UnregisterCallbacks, and adding an event to
	/// only one of the two lists leaves a destroyed component subscribed or a handler missing.
	/// </summary>
	private void RegisterCallbacks()
	{
		Kamcord.kamcordDidStartRecording += MyKamcordDidStartRecording;
		Kamcord.kamcordDidStopRecording += MyKamcordDidStopRecording;
		Kamcord.kamcordViewDidAppear += MyKamcordViewDidAppear;
		Kamcord.kamcordViewWillDisappear += MyKamcordViewWillDisappear;
		Kamcord.kamcordViewDidDisappear += MyKamcordViewDidDisappear;
		Kamcord.kamcordViewDidNotAppear += MyKamcordViewDidNotAppear;
		Kamcord.kamcordWatchViewDidAppear += MyKamcordWatchViewDidAppear;
		Kamcord.kamcordWatchViewWillDisappear += MyKamcordWatchViewWillDisappear;
		Kamcord.kamcordWatchViewDidDisappear += MyKamcordWatchViewDidDisappear;
		Kamcord.videoThumbnailReadyAtFilePath += MyVideoThumbnailReadyAtFilePath;
		Kamcord.shareButtonPressed += MyShareButtonPressed;
		Kamcord.videoWillBeginUploading += MyVideoWillBeginUploading;
		Kamcord.videoUploadProgressed += MyVideoUploadProgressed;
		Kamcord.videoFinishedUploading += MyVideoFinishedUploading;
		Kamcord.videoSharedToFacebook += MyVideoSharedToFacebook;
		Kamcord.videoSharedToTwitter += MyVideoSharedToTwitter;
		Kamcord.videoSharedToYoutube += MyVideoSharedToYoutube;
		Kamcord.videoSharedToNicoNico += MyVideoSharedToNicoNico;
		Kamcord.snapshotReadyAtFilePath += MySnapshotReadyAtFilePath;
		Kamcord.pushNotifCallToActionButtonPressed += MyPushNotifCallToActionButtonPressed;
		Kamcord.adjustAndroidWhitelist += MyAdjustAndroidWhitelist;
		Kamcord.isEnabledChanged += MyIsEnabledChanged;
		
	}
	
	/// <summary>
	/// Removing the handlers on destroy stops the static events from calling into, and keeping a
	/// reference to, this destroyed component.
	/// </summary>
	void OnDestroy()
	{
		UnregisterCallbacks();
	}
	
	private void UnregisterCallbacks()
	{
		Kamcord.kamcordDidStartRecording -= MyKamcordDidStartRecording;
		Kamcord.kamcordDidStopRecording -= MyKamcordDidStopRecording;
		Kamcord.kamcordViewDidAppear -= MyKamcordViewDidAppear;
		Kamcord.kamcordViewWillDisappear -= MyKamcordViewWillDisappear;
		Kamcord.kamcordViewDidDisappear -= MyKamcordViewDidDisappear;
		Kamcord.kamcordViewDidNotAppear -= MyKamcordViewDidNotAppear;
		Kamcord.kamcordWatchViewDidAppear -= MyKamcordWatchViewDidAppear;
		Kamcord.kamcordWatchViewWillDisappear -= MyKamcordWatchViewWillDisappear;
		Kamcord.kamcordWatchViewDidDisappear -= MyKamcordWatchViewDidDisappear;
		Kamcord.videoThumbnailReadyAtFilePath -= MyVideoThumbnailReadyAtFilePath;
		Kamcord.shareButtonPressed -= MyShareButtonPressed;
		Kamcord.videoWillBeginUploading -= MyVideoWillBeginUploading;
		Kamcord.videoUploadProgressed -= MyVideoUploadProgressed;
		Kamcord.videoFinishedUploading -= MyVideoFinishedUploading;
		Kamcord.videoSharedToFacebook -= MyVideoSharedToFacebook;
		Kamcord.videoSharedToTwitter -= MyVideoSharedToTwitter;
		Kamcord.videoSharedToYoutube -= MyVideoSharedToYoutube;
		Kamcord.videoSharedToNicoNico -= MyVideoSharedToNicoNico;
		Kamcord.snapshotReadyAtFilePath -= MySnapshotReadyAtFilePath;
		Kamcord.pushNotifCallToActionButtonPressed -= MyPushNotifCallToActionButtonPressed;
		Kamcord.adjustAndroidWhitelist -= MyAdjustAndroidWhitelist;
		Kamcord.isEnabledChanged -= MyIsEnabledChanged;
	}
	
	public void ShowWatchView()
	{
		// Only Android and iOS players open the watch view; in the editor or on other platforms
		// the call does nothing.
		if (Application.platform == RuntimePlatform.Android || Application.platform ==RuntimePlatform.IPhonePlayer)
		{
			Kamcord.ShowWatchView();
		}
	}
	
	/// <summary>
	/// Only a paused recording is resumed. When Kamcord is disabled the call only logs, and a
	/// running or absent recording is left as it is.
	/// </summary>
	public void Resume()
	{
		if(!Kamcord.IsEnabled()) {
			SDebug.Log("Kamcord Disabled");
			return;
		}

		
		if(Kamcord.IsRecording() || Kamcord.IsPaused())
		{
			if(Kamcord.IsPaused())
			{
				Kamcord.Resume();
			}
		}
	}
	
	/// <summary>
	/// Pauses only a recording that is running and not already paused, so repeated calls do not
	/// pause twice; a disabled Kamcord only logs.
	/// </summary>
	public void Pause()
	{
		if(!Kamcord.IsEnabled()) {
			SDebug.Log("Kamcord Disabled");
			return;
		}

		
		if(Kamcord.IsRecording() || Kamcord.IsPaused())
		{
			if(!Kamcord.IsPaused())
			{
				Kamcord.Pause();
			}
		}
	}
	
	/// <summary>
	/// Ends a running or paused recording and then prepares what the share view will offer:
	/// per-service descriptions, a default title, the mode-specific title, tweet and metadata, and
	/// finally the recorded flag. Nothing happens when nothing is being recorded.
	/// </summary>
	public void Stop()
	{
		if(!Kamcord.IsEnabled()) {
			SDebug.Log("Kamcord Disabled");
			return;
		}
		
		if(Kamcord.IsRecording() || Kamcord.IsPaused()) {
			Kamcord.StopRecording();

			TextData textData = null;
			TextData difTextData = null;

			textData = FileManager.findTextDataFromId(977);
			
			// The builder is shared, so its length is reset to zero before each message; otherwise
			// the previous message's text would be kept in front of the new one.
			GeneralDefine.m_SB.Length = 0;
			// Each service description is the same text entry's name, a space, then that service's
			// own redirect URL.
			GeneralDefine.m_SB.AppendFormat("{0} {1}", textData.name, GeneralDefine.m_RedirectURL_Kamcord_Twitter); 
			Kamcord.SetTwitterDescription(GeneralDefine.m_SB.ToString());

			GeneralDefine.m_SB.Length = 0;
			GeneralDefine.m_SB.AppendFormat("{0} {1}", textData.name, GeneralDefine.m_RedirectURL_Kamcord_NicoNico); 
			Kamcord.SetDefaultNicoNicoDescription(GeneralDefine.m_SB.ToString());
			
			GeneralDefine.m_SB.Length = 0;
			GeneralDefine.m_SB.AppendFormat("{0} {1}", textData.name, GeneralDefine.m_RedirectURL_Kamcord_YouTube); 
			// YouTube receives the URL-bearing text as its first setting and the text entry's desc
			// as the second.
			Kamcord.SetYouTubeSettings(GeneralDefine.m_SB.ToString(), textData.desc);

			// The default title is nickname plus seconds since StartRecording in F2 format; e.g. a
			// recording started 12.5 seconds ago gives "<nickname> : 12.50 sec".
			double elapsedTime = (System.DateTime.Now - recordingStartedAt).TotalSeconds;
			Kamcord.SetVideoTitle( PlayerDataManager.GetNickName() + " : " + elapsedTime.ToString("F2") + " sec");
			
			EnumDefine.GameModeT gameMode = PlayerDataManager.GetGameModeT();
			
			// Each branch below replaces the default title and adds the mode's metadata and
			// default tweet; a mode with no branch keeps the default title, and no tweet is set
			// for it here.
			if(gameMode == EnumDefine.GameModeT.STORY)
			{
				textData = FileManager.findTextDataFromId (971);

				int stageID = PlayerDataManager.GetStageID();
				StageData stageData = FileManager.findStageDataFromId (stageID, true);
				// A missing stage record skips all story-specific text, leaving the default title.
				if(stageData != null)
				{
					difTextData = FileManager.findTextDataFromId (EnumDefine.m_StoryStageDifTID[(int)stageData.StageDifT]);

					GeneralDefine.m_SB.Length = 0;
					// The text entry's name is the format string, receiving the difficulty name as
					// {0}, the chapter as {1} and the stage as {2}.
					GeneralDefine.m_SB.AppendFormat (textData.name, difTextData.name, stageData.Chapter, stageData.Stage);
					Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());

					GeneralDefine.m_SB.Length = 0;
					// Stage metadata is the chapter and stage joined by a hyphen, e.g. chapter 3,
					// stage 5 gives "3-5".
					GeneralDefine.m_SB.AppendFormat ("{0}-{1}", stageData.Chapter, stageData.Stage);
					Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Stage", GeneralDefine.m_SB.ToString());

					EnumDefine.StageRankT rankT = BattleManager.GetRank ();
					
					// Score is added only when a rank exists; the rank's integer value picks its
					// string from m_StageRankStr, which is sent under the Double type.
					if(rankT != EnumDefine.StageRankT.None)
					{
						Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.Double, "Score", EnumDefine.m_StageRankStr[(int)rankT]);
					}
					Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Difficulty", difTextData.name);

					textData = FileManager.findTextDataFromId (974);

					GeneralDefine.m_SB.Length = 0;
					GeneralDefine.m_SB.AppendFormat (textData.name, difTextData.name, stageData.Chapter, stageData.Stage);
					Kamcord.SetDefaultTweet(GeneralDefine.m_SB.ToString());
				}
			}
			else if(gameMode == EnumDefine.GameModeT.PVP_PRIVATE || gameMode == EnumDefine.GameModeT.PVP_TEAM)
			{
				textData = FileManager.findTextDataFromId (971);
				Kamcord.SetVideoTitle(textData.desc);
				// Private and team arenas differ only in the Arena metadata value.
				if(gameMode == EnumDefine.GameModeT.PVP_PRIVATE)
				{
					Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Arena", "Private");
				}
				else if(gameMode == EnumDefine.GameModeT.PVP_TEAM)
				{
					Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Arena", "Team");
				}

				textData = FileManager.findTextDataFromId (974);
				Kamcord.SetDefaultTweet(textData.desc);
			}
			else if(gameMode == EnumDefine.GameModeT.ADVENT)
			{
				textData = FileManager.findTextDataFromId (972);

				int stageID = PlayerDataManager.GetStageID();
				AdventData adventData = FileManager.findAdventDataFromId(stageID);
				// The boss name comes from a chain: stage id to advent data, its BossID to the mob
				// list, then RefTbl to the mob reference. A null at any step skips this mode's
				// title, metadata and tweet.
				if(adventData != null)
				{
					MobListData mobListData = FileManager.findMobListFromId (adventData.BossID);
					if(mobListData != null)
					{
						MobRefData mobRefData = FileManager.findMobRefFromId (mobListData.RefTbl);
						if(mobRefData != null)
						{
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.name, mobRefData.Name);
							Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
							
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat ("{0}", adventData.Chapter);
							Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Advent", GeneralDefine.m_SB.ToString());
							
							EnumDefine.StageRankT rankT = BattleManager.GetRank ();
							
							if(rankT != EnumDefine.StageRankT.None)
							{
								Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.Double, "Score", EnumDefine.m_StageRankStr[(int)rankT]);
							}

							// Difficulty text is looked up at Diff + 1 in the filter table, so
							// e.g. Diff 0 uses the table's second entry.
							difTextData = FileManager.findTextDataFromId (EnumDefine.PartyDungeonRoomModeFilterTID[adventData.Diff + 1]);
							Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Difficulty", difTextData.name);

							textData = FileManager.findTextDataFromId (975);

							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.name, mobRefData.Name); 
							Kamcord.SetDefaultTweet(GeneralDefine.m_SB.ToString());
						}
					}

				}
			}
			else if(gameMode == EnumDefine.GameModeT.RAID)
			{
				// Same lookup chain as the advent branch but starting from raid data, and here the
				// format strings come from desc rather than name.
				textData = FileManager.findTextDataFromId (972);

				int stageID = PlayerDataManager.GetStageID();
				RaidData raidData = FileManager.findRaidDataFromId(stageID);
				if(raidData != null)
				{
					MobListData mobListData = FileManager.findMobListFromId (raidData.BossID);
					if(mobListData != null)
					{
						MobRefData mobRefData = FileManager.findMobRefFromId (mobListData.RefTbl);
						if(mobRefData != null)
						{
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.desc, mobRefData.Name);
							Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
							
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat ("{0}", raidData.Chapter);
							Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Raid", GeneralDefine.m_SB.ToString());
							
							EnumDefine.StageRankT rankT = BattleManager.GetRank ();
							
							if(rankT != EnumDefine.StageRankT.None)
							{
								Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.Double, "Score", EnumDefine.m_StageRankStr[(int)rankT]);
							}

							difTextData = FileManager.findTextDataFromId (EnumDefine.PartyDungeonRoomModeFilterTID[raidData.Diff + 1]);
							Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Difficulty", difTextData.name);

							textData = FileManager.findTextDataFromId (975);
							
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.desc, mobRefData.Name); 
							Kamcord.SetDefaultTweet(GeneralDefine.m_SB.ToString());
						}
					}
					
				}
			}
			else if(gameMode == EnumDefine.GameModeT.INFINITY_TOWER)
			{

				// Infinity tower needs no per-stage lookup: the score comes from BattleManager and
				// the stage id is sent as ClearStage, both as strings under the Double type.
				textData = FileManager.findTextDataFromId (973);
				Kamcord.SetVideoTitle(textData.name);
				Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "InfinityTower", string.Empty);
				Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.Double, "Score", BattleManager.GetIFTowerScore ().ToString ());
				Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.Double, "ClearStage", PlayerDataManager.GetStageID().ToString ());

				textData = FileManager.findTextDataFromId (976);
				Kamcord.SetDefaultTweet(textData.name);
				
				
			}
			else if(gameMode == EnumDefine.GameModeT.DAILY)
			{
				// Daily dungeons follow the raid pattern with their own data table, metadata key
				// and tweet text.
				textData = FileManager.findTextDataFromId (973);

				int stageID = PlayerDataManager.GetStageID();
				DailyDungeonData dailyDungeonData = FileManager.findDailyDungeonDataFromId(stageID);
				if(dailyDungeonData != null)
				{
					MobListData mobListData = FileManager.findMobListFromId (dailyDungeonData.BossID);
					if(mobListData != null)
					{
						MobRefData mobRefData = FileManager.findMobRefFromId (mobListData.RefTbl);
						if(mobRefData != null)
						{
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.desc, mobRefData.Name);
							Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
							
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat ("{0}", dailyDungeonData.Chapter);
							Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Daily", GeneralDefine.m_SB.ToString());
							
							EnumDefine.StageRankT rankT = BattleManager.GetRank ();
							
							if(rankT != EnumDefine.StageRankT.None)
							{
								Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.Double, "Score", EnumDefine.m_StageRankStr[(int)rankT]);
							}

							difTextData = FileManager.findTextDataFromId (EnumDefine.PartyDungeonRoomModeFilterTID[dailyDungeonData.Diff + 1]);
							Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "Difficulty", difTextData.name);

							textData = FileManager.findTextDataFromId (976);

							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.desc, mobRefData.Name); 
							Kamcord.SetDefaultTweet(GeneralDefine.m_SB.ToString());
						}
					}

				}
			}
			
			else if(gameMode == EnumDefine.GameModeT.GVG)
			{
				// GvG uses fixed text entries and reports Team as its metadata value.
				textData = FileManager.findTextDataFromId (5294);
				Kamcord.SetVideoTitle(textData.desc);

				Kamcord.SetDeveloperMetadata (Kamcord.MetadataType.String, "GvG", "Team");

				textData = FileManager.findTextDataFromId (5302);
				Kamcord.SetDefaultTweet(textData.name);
			}
			

			// After the metadata and tweets are set, the mode's title is applied again using the
			// same lookups as above. This is the last SetVideoTitle call, so it decides the final
			// title for these modes.
			if(gameMode == EnumDefine.GameModeT.STORY)
			{
				textData = FileManager.findTextDataFromId (971);
				int stageID = PlayerDataManager.GetStageID();
				StageData stageData = FileManager.findStageDataFromId (stageID, true);
				if(stageData != null)
				{
					difTextData = FileManager.findTextDataFromId (EnumDefine.m_StoryStageDifTID[(int)stageData.StageDifT]);

					GeneralDefine.m_SB.Length = 0;
					GeneralDefine.m_SB.AppendFormat (textData.name, difTextData.name, stageData.Chapter, stageData.Stage);
					Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
					
				}
			}
			else if(gameMode == EnumDefine.GameModeT.PVP_PRIVATE || gameMode == EnumDefine.GameModeT.PVP_TEAM)
			{
				textData = FileManager.findTextDataFromId (971);
				Kamcord.SetVideoTitle(textData.desc);
			}
			else if(gameMode == EnumDefine.GameModeT.ADVENT)
			{
				textData = FileManager.findTextDataFromId (972);

				int stageID = PlayerDataManager.GetStageID();
				AdventData adventData = FileManager.findAdventDataFromId(stageID);
				if(adventData != null)
				{
					MobListData mobListData = FileManager.findMobListFromId (adventData.BossID);
					if(mobListData != null)
					{
						MobRefData mobRefData = FileManager.findMobRefFromId (mobListData.RefTbl);
						if(mobRefData != null)
						{
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.name, mobRefData.Name);
							Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
						}
					}
				}
			}
			else if(gameMode == EnumDefine.GameModeT.RAID)
			{
				textData = FileManager.findTextDataFromId (972);
				
				int stageID = PlayerDataManager.GetStageID();
				RaidData raidData = FileManager.findRaidDataFromId(stageID);
				if(raidData != null)
				{
					MobListData mobListData = FileManager.findMobListFromId (raidData.BossID);
					if(mobListData != null)
					{
						MobRefData mobRefData = FileManager.findMobRefFromId (mobListData.RefTbl);
						if(mobRefData != null)
						{
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.desc, mobRefData.Name);
							Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
						}
					}
					
				}
			}
			else if(gameMode == EnumDefine.GameModeT.INFINITY_TOWER)
			{
				textData = FileManager.findTextDataFromId (973);
				Kamcord.SetVideoTitle(textData.name);
			}
			else if(gameMode == EnumDefine.GameModeT.DAILY)
			{
				textData = FileManager.findTextDataFromId (973);
				
				int stageID = PlayerDataManager.GetStageID();
				DailyDungeonData dailyDungeonData = FileManager.findDailyDungeonDataFromId(stageID);
				if(dailyDungeonData != null)
				{
					MobListData mobListData = FileManager.findMobListFromId (dailyDungeonData.BossID);
					if(mobListData != null)
					{
						MobRefData mobRefData = FileManager.findMobRefFromId (mobListData.RefTbl);
						if(mobRefData != null)
						{
							GeneralDefine.m_SB.Length = 0;
							GeneralDefine.m_SB.AppendFormat (textData.desc, mobRefData.Name);
							Kamcord.SetVideoTitle (GeneralDefine.m_SB.ToString ());
						}
					}
					
				}
			}
			else if(gameMode == EnumDefine.GameModeT.GVG)
			{
				textData = FileManager.findTextDataFromId (5294);
				Kamcord.SetVideoTitle(textData.desc);
			}
			// Set whenever a recording was stopped, even if a mode lookup above found nothing and
			// the default title stayed.
			m_VideoRecorded = true;
		}
	}
	
	/// <summary>
	/// Starts only when nothing is recording or paused, so a second call during a recording keeps
	/// the original start time.
	/// </summary>
	public void StartRecording()
	{
		if(!Kamcord.IsEnabled()) {
			SDebug.Log("Kamcord Disabled");
			return;
		}

		
		SDebug.Log("kamcord 1");

		if(!Kamcord.IsRecording() && !Kamcord.IsPaused())
		{
			SDebug.Log("kamcord 2");
			Kamcord.StartRecording();
			// Stored right after the start call; Stop subtracts it from the current time to build
			// the default title.
			recordingStartedAt = System.DateTime.Now;

		}
		
	}

	/// <summary>
	/// With uploads enabled, the share view opens only when Kamcord is enabled and no recording is
	/// running or paused. With uploads disabled, the watch view opens without checking either
	/// state.
	/// </summary>
	public void ShowView()
	{		
		if(GeneralDefine.m_EnableKamcordUpload)
		{
			if (!Kamcord.IsEnabled())
			{
				SDebug.Log ("Kamcord Disabled");
				return;
			}
			
			if (!Kamcord.IsRecording() && !Kamcord.IsPaused())
			{
				Kamcord.ShowView ();
			}
		}
		else
		{
			Kamcord.ShowWatchView ();
		}
	}
	
	/// <summary>
	/// This handler and the others below it only log what the plugin reports, except the
	/// upload-finished handler, which also clears the recorded flag.
	/// </summary>
	void MyKamcordDidStartRecording()
	{
		SDebug.Log("Hello MyKamcordDidStartRecording"); 
	}
	
	void MyKamcordDidStopRecording()
	{
		SDebug.Log("Hello MyKamcordDidStopRecording"); 
	}
	
	void MyKamcordViewDidAppear()
	{
		SDebug.Log("Hello MyKamcordViewDidAppear"); 
	}
	
	void MyKamcordViewWillDisappear()
	{
		SDebug.Log("Hello MyKamcordViewWillDisappear"); 
	}
	
	void MyKamcordViewDidDisappear()
	{
		SDebug.Log("Hello MyKamcordViewDidDisappear"); 
	}
	
	void MyKamcordViewDidNotAppear()
	{
		SDebug.Log("Hello MyKamcordViewDidNotAppear"); 
	}
	
	void MyKamcordWatchViewDidAppear()
	{
		SDebug.Log("Hello MyKamcordWatchViewDidAppear"); 
	}
	
	void MyKamcordWatchViewWillDisappear()
	{
		SDebug.Log("Hello MyKamcordWatchViewWillDisappear"); 
	}
	
	void MyKamcordWatchViewDidDisappear()
	{
		SDebug.Log("Hello MyKamcordWatchViewDidDisappear"); 
	}
	
	void MyVideoThumbnailReadyAtFilePath(string filepath)
	{
		SDebug.Log("Thumbnail ready at: " + filepath);
	}
	
	void MyShareButtonPressed()
	{
		SDebug.Log("ShareButtonPressed.");
	}

	void MyVideoWillBeginUploading(string videoID, string url)
	{
		
		SDebug.Log("Video " + videoID + " will begin uploading: " + url);
	}
	
	void MyVideoUploadProgressed(string videoID, float progress)
	{
		SDebug.Log("Video " + videoID + " upload progressed: " + progress);
	}
	
	void MyVideoFinishedUploading(string videoID, bool success)
	{
		SDebug.Log("Video " + videoID + " finished uploading: " + success);

		// Only a successful upload clears the recorded flag, so IsVideoRecorded stays true after a
		// failed upload.
		if(success) 
		{
			m_VideoRecorded = false;
		}
	}
	
	void MyVideoSharedToFacebook(string videoID, bool success)
	{
		SDebug.Log ("VideoSharedToFacebook: " + videoID);
	}
	
	void MyVideoSharedToTwitter(string videoID, bool success)
	{
		SDebug.Log ("VideoSharedToTwitter: " + videoID);
	}
	
	void MyVideoSharedToYoutube(string videoID, bool success)
	{
		SDebug.Log ("VideoSharedToYoutube: " + videoID);
	}
	
	void MyVideoSharedToNicoNico(string videoID, bool success)
	{
		SDebug.Log ("VideoSharedToNicoNico: " + videoID);
	}

	void MySnapshotReadyAtFilePath(string filepath)
	{
		SDebug.Log("Snapshot ready at filepath: " + filepath);
	}

	void MyPushNotifCallToActionButtonPressed()
	{
		SDebug.Log("PushNotifCallToActionButtonPressed");
	}

	void MyAdjustAndroidWhitelist()
	{
	}
	
	void MyIsEnabledChanged(bool enabled)
	{
		SDebug.Log("IsEnabledChanged: " + enabled);
	}




	/// <summary>
	/// Read by IsVideoRecorded; set by Stop and cleared by a successful upload.
	/// </summary>
	private bool m_VideoRecorded = false;

	/// <summary>
	/// Local time of the last start from StartRecording; read only in Stop.
	/// </summary>
	private System.DateTime recordingStartedAt;

}
