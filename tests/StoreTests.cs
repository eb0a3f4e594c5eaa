/*
 * Checks AhHelper's encodings, data logs and speed check, the Crypto class reached by reflection,
 * the in-app store bridges through what they log, and the effect, bullet and stage tables. Count
 * tallies matching log lines while holding the TestEnv.Logs lock. Store tests call Init before
 * Buy, except where a Buy before Init is itself the case under test.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using IAP;
using UnityEngine;
using Xunit;

/// <summary>AhHelper, Crypto, the in-app store bridges and the tables.</summary>
public class StoreTests
{
	/// <summary>
	/// Counts every matching line, for example the four DataCheck replies.
	/// </summary>
	static int Count(string part) { lock (TestEnv.Logs) return TestEnv.Logs.Count(l => l.Contains(part)); }

	[Fact]
	public void EditorStore_AnswersAllFourCallbacksAfterItsWait()
	{
		TestEnv.Fresh();
		cIAPNativeEditor store = new cIAPNativeEditor();
		store.Init("IABManager", new[] { "gem_100" });
		store.Sync();
		store.Consume("gem_100");
		store.Buy("gem_100");
		// After 0.5 s no callback has come. By 1.2 s all four report result 0.
		Engine.Run(0.5f);
		Assert.False(TestEnv.Logged("IAB BuyCallback"));
		Engine.Run(0.7f);
		foreach (string callback in new[] { "Init", "Sync", "Consume", "Buy" })
			Assert.True(TestEnv.Logged("IAB " + callback + "Callback Result : 0"), callback);
	}

	[Fact]
	public void AndroidBuy_AnswersUnpaidThroughTheInitObject()
	{
		TestEnv.Fresh();
		IABManager manager = IABManager.Instance;
		cIAPNativeAndroid store = new cIAPNativeAndroid();
		store.Init("IABManager", new[] { "gem_100", "gem_500" });
		store.Buy("gem_500");
		// Init logs the product ids as a JSON array. Buy answers result 1 through the object named
		// at Init.
		Assert.True(TestEnv.Logged("BillingManager.Init(IABManager, [\"gem_100\",\"gem_500\"])"));
		Assert.True(TestEnv.Logged("IAB BuyCallback Result : 1"));
		Assert.False(TestEnv.Logged("IAB BuyCallback Result : 0"));
	}

	[Fact]
	public void OllehOnestoreTstore_ReachTheJavaBridge()
	{
		TestEnv.Fresh();
		cIAPNativeOlleh olleh = new cIAPNativeOlleh();
		olleh.SetAppId("OL_APP");
		olleh.Init("IABManager", new[] { "gem_100" });
		cIAPNativeTstore tstore = new cIAPNativeTstore();
		tstore.SetAppId("TS_APP");
		tstore.Init("IABManager", new[] { "gem_100" });
		Assert.True(TestEnv.Logged("ol.ETM.BillingManager.SetAid(OL_APP)"));
		Assert.True(TestEnv.Logged("ol.ETM.BillingManager.Init(IABManager, gem_100)"));
		Assert.True(TestEnv.Logged("TS.EnDragon.BillingManager.SetAid(TS_APP)"));
		Assert.True(TestEnv.Logged("TS.EnDragon.BillingManager.Init(IABManager, gem_100)"));

		cIAPNativeOnestore onestore = new cIAPNativeOnestore();
		onestore.SetAppId("OS_APP");
		// A Buy before Init sends no payment request.
		onestore.Buy("before_init");
		Assert.False(TestEnv.Logged("PaymentRequest"));
		onestore.Init("IABManager", new[] { "gem_100" });
		onestore.Buy("gem_100");
		// Init builds the IapManager with the activity and the app id. Buy then passes the app id
		// and the product, plus two empty fields.
		Assert.True(TestEnv.Logged("IapManager(AndroidJavaObject com.unity3d.player.UnityPlayerActivity, OS_APP)"));
		Assert.False(TestEnv.Logged("OneStore Init Fail"));
		Assert.True(TestEnv.Logged("IapManager.PaymentRequest(OS_APP, gem_100, , )"));
	}

	[Fact]
	public void AhHelper_RandomKeyAndEncodingsRoundTrip()
	{
		string before = AhHelper.m_AppNameKey;
		AhHelper.Init();
		// Init appends one to three digits to the previous key.
		Assert.Matches("^" + Regex.Escape(before) + "[0-9]{1,3}$", AhHelper.m_AppNameKey);
		foreach (int value in new[] { 0, 12345, -7, int.MaxValue })
			Assert.Equal(value, AhHelper.XDecToInt(AhHelper.XEncInt(value)));
		// The encoded int differs from the value but decodes back, including negatives and
		// int.MaxValue.
		Assert.NotEqual(12345, AhHelper.XEncInt(12345));
		foreach (float value in new[] { 3.14f, -2.5f, 1000.125f, 0f })
			Assert.Equal(value, AhHelper.DecToFloat(AhHelper.EncFloat(value)));
		// The encoding of 1000.125 does not contain the whole part followed by an underscore in
		// plain form.
		Assert.DoesNotContain("1000_", AhHelper.EncFloat(1000.125f));
	}

	[Theory]
	[InlineData(null, false)]
	[InlineData("", false)]
	[InlineData("12", true)]
	[InlineData("1_2_3", true)]
	public void DecToFloat_EmptyOrNotTwoPartsGivesZero(string value, bool logsError)
	{
		TestEnv.Fresh();
		Assert.Equal(0f, AhHelper.DecToFloat(value));
		// null and "" give 0 without logging. One part or three parts also give 0, but log an
		// error.
		Assert.Equal(logsError, TestEnv.Logged("Invalid Enc val"));
	}

	[Fact]
	public void DataLogs_PostOnlyForTheWatchedAccount_HeroStatByTimerAndCount()
	{
		// The server is touched before Fresh, as in DemoTests.Open.
		SandboxServer server = TestEnv.Server;
		TestEnv.Fresh();
		AhHelper.Reset();
		// Stage index 6 is logged as Stage=7.
		IFStageManager.SetCurStageIdx(6);
		BattleManager.SetIFTowerScore(98765);
		PlayerDataManager.SetActiveJobT(EnumDefine.JobT.AC);
		PlayerDataManager.SetGameModeT(EnumDefine.GameModeT.INFINITY_TOWER);
		_BaseHero hero = new GameObject("Hero").AddComponent<_BaseHero>();
		hero.SetJobT(EnumDefine.JobT.WZ);
		hero.SetStatusBase(EnumDefine.BaseStatT.ATT, 321.5f);
		hero.SetStatusBase(EnumDefine.BaseStatT.DEF, 88f);

		// Account 1 posts nothing. Account 164829 does.
		PlayerDataManager.SetAccountID(1);
		AhHelper.SendDataLog_InfinityTowerClear();
		AhHelper.SendDataLog_HeroStat(hero);
		Assert.False(TestEnv.Logged("HttpSend"));

		PlayerDataManager.SetAccountID(164829);
		AhHelper.SendDataLog_InfinityTowerClear();
		// Eleven hero calls in all, yet three hero posts are expected: the second call in each
		// round falls within the timer, and the count keeps the rest out. With the tower post,
		// that makes four DataCheck sends.
		for (int i = 0; i < 5; i++)
		{
			AhHelper.SendDataLog_HeroStat(hero);
			AhHelper.SendDataLog_HeroStat(hero);	// within the timer
			AhHelper.Update(5.1f);
		}
		PlayerDataManager.SetGameModeT(EnumDefine.GameModeT.STORY);
		AhHelper.Reset();
		AhHelper.SendDataLog_HeroStat(hero);

		Assert.True(Engine.RunUntil(() => Count("HttpSend Recv DataCheck : {\"result\":0}") == 4));
		Assert.True(TestEnv.Logged("AC: Stage=7, Score=98765"));
		Assert.Equal(3, Count("WZ: Att=321.5, Def=88"));
		Assert.Equal(4, Count("HttpSend : " + GeneralDefine.m_GameServerURL + "DataCheck"));
	}

	[Theory]
	[InlineData("04_GameScene", true)]
	[InlineData("05_InfinityTowerScene", true)]
	[InlineData("01_LogoScene", false)]
	public void SpeedCheck_GivesUpOnlyWhenFasterThanTheServer_InBattleScenes(string scene, bool givesUp)
	{
		TestEnv.Fresh();
		AhHelper.Reset();
		PlayHelper.m_bForceGiveup = false;
		// Five seconds in the init scene before the scene under test loads.
		Engine.LoadScene("00_InitScene");
		Engine.Run(5f);
		Engine.LoadScene(scene);
		// The heartbeats carry 10000, 13000 and 14000. After 3 s of frames the server value grew
		// by 3000, which is in step. After another 3 s it grew by only 1000, so the client ran
		// faster, and only the battle scenes force a give-up.
		AhHelper.OnHeartBeatChat(10000);
		Engine.Run(3f);
		AhHelper.OnHeartBeatChat(13000);
		Assert.False(PlayHelper.m_bForceGiveup);
		Engine.Run(3f);
		AhHelper.OnHeartBeatChat(14000);
		Assert.Equal(givesUp, PlayHelper.m_bForceGiveup);
		Assert.Equal(givesUp, TestEnv.Logged("Speed Hack Detected!"));
	}

	[Fact]
	public void Crypto_RoundTrip_ArgumentChecks_NonBase64Passthrough()
	{
		// Crypto is found by name through reflection. call unwraps TargetInvocationException, so a
		// thrown exception comes back as a value to assert on.
		Type crypto = typeof(AhHelper).Assembly.GetType("Crypto");
		Func<string, object[], object> call = (name, args) =>
		{
			try { return crypto.GetMethod(name).Invoke(null, args); }
			catch (TargetInvocationException e) { return e.InnerException; }
		};
		// InitKey runs before any encryption.
		call("InitKey", null);
		string plain = "hello 한글 {\"a\":1}";
		string cipher = (string)call("EncryptData", new object[] { plain });
		Assert.NotEqual(plain, cipher);
		// Throws if the cipher text is not Base64.
		Convert.FromBase64String(cipher);
		Assert.Equal(plain, call("DecryptData", new object[] { cipher }));
		// Input that is not Base64 comes back unchanged.
		Assert.Equal("plain text!#", call("DecryptData", new object[] { "plain text!#" }));
		// Empty plaintext and a null cipher text each throw ArgumentNullException naming their own
		// parameter.
		Assert.Equal("plainText", Assert.IsType<ArgumentNullException>(call("EncryptData", new object[] { "" })).ParamName);
		Assert.Equal("cipherText", Assert.IsType<ArgumentNullException>(call("DecryptData", new object[] { null })).ParamName);
	}

	[Theory]
	[InlineData("PF_Eff_Heal", 59)]
	[InlineData("PF_Eff_WP_Trail_5", 206)]
	[InlineData("PF_Eff_Explosion", 134)]
	[InlineData("Effs/PF_Eff_Heal", -1)]
	[InlineData("PF_Eff_Nope", -1)]
	public void FindEffId_HitGivesIndex_MissGivesMinusOne(string name, int id)
	{
		TestEnv.Fresh();
		// Only the bare name matches. A path prefix misses, giving -1 and a logged not-found line.
		Assert.Equal(id, EffDefine.FindEffId(name));
		Assert.Equal(id < 0, TestEnv.Logged("Not Found EffId: " + name));
	}

	[Fact]
	public void EffDefine_TrailsPetAndStrength_MatchTheirTables()
	{
		foreach (bool town in new[] { true, false })
		{
			PlayHelper.SetTownMode(town);
			// Town mode has its own path table, so both modes are checked.
			string[] paths = town ? EffDefine.m_TownEffSrcPaths : EffDefine.m_EffSrcPaths;
			for (int grade = 0; grade <= 8; grade++)
			{
				// Grades 1 to 7 map to trails 0 to 6 and the others to trail 0. For example, grade
				// 5 gives Trail_4.
				int trail = grade < 1 || grade > 7 ? 0 : grade - 1;
				Assert.Equal("Effs/PF_Eff_WP_Trail_" + trail, paths[EffDefine.FindWeaponTrailEffID(grade)]);
			}
		}
		// Town mode is switched back off for later tests.
		PlayHelper.SetTownMode(false);

		Assert.Equal("Effs/PF_Eff_Enchant_Pet_M", EffDefine.m_StoryEffSrcPaths[EffDefine.GetPetBodyStoryEffId(5)]);
		Assert.Equal(-1, EffDefine.GetPetBodyStoryEffId(4));

		// Indexed by the DmgAttT value, so PS through TD read Poison through Thunder.
		string[] elements = { null, "Poison", "Ice", "Flame", "Thunder" };
		foreach (EnumDefine.JobT job in new[] { EnumDefine.JobT.WR, EnumDefine.JobT.AC, EnumDefine.JobT.WZ })
			for (EnumDefine.DmgAttT att = EnumDefine.DmgAttT.PS; att <= EnumDefine.DmgAttT.TD; att++)
			{
				// HERO quality ends in _E and LEGEND in _R.
				Assert.Equal("Effs/PF_Eff_Enchant_" + job + "_" + elements[(int)att] + "_E",
					EffDefine.m_StoryEffSrcPaths[EffDefine.FindWeaponStrengthEffID(job, EnumDefine.QualityT.HERO, att)]);
				Assert.Equal("Effs/PF_Eff_Enchant_" + job + "_" + elements[(int)att] + "_R",
					EffDefine.m_StoryEffSrcPaths[EffDefine.FindWeaponStrengthEffID(job, EnumDefine.QualityT.LEGEND, att)]);
			}
		// No element, RARE quality or no job each give -1.
		Assert.Equal(-1, EffDefine.FindWeaponStrengthEffID(EnumDefine.JobT.AC, EnumDefine.QualityT.HERO, EnumDefine.DmgAttT.None));
		Assert.Equal(-1, EffDefine.FindWeaponStrengthEffID(EnumDefine.JobT.AC, EnumDefine.QualityT.RARE, EnumDefine.DmgAttT.FR));
		Assert.Equal(-1, EffDefine.FindWeaponStrengthEffID(EnumDefine.JobT.None, EnumDefine.QualityT.LEGEND, EnumDefine.DmgAttT.FR));
	}

	[Theory]
	[InlineData(EnumDefine.DmgAttT.None, "ArcherPower", "EnergyBall", "MeteoNeutral")]
	[InlineData(EnumDefine.DmgAttT.PS, "ArcherPowerPoison", "PoisonBall", "MeteoPoison")]
	[InlineData(EnumDefine.DmgAttT.IC, "ArcherPowerIce", "IceBall", "MeteoIce")]
	[InlineData(EnumDefine.DmgAttT.FR, "ArcherPowerFire", "FireBall", "Meteo")]
	[InlineData(EnumDefine.DmgAttT.TD, "ArcherPowerThunder", "ThunderBall", "MeteoThunder")]
	public void BulletDefine_MapsElementsToBullets(EnumDefine.DmgAttT att, string archer, string ball, string meteo)
	{
		// None maps to the neutral bullets, and FR's meteor is plain Meteo.
		Assert.Equal("Bullets/PF_Bullet_" + archer, BulletDefine.m_BulletSrcPaths[BulletDefine.GetArcherPowerBulletId(att)]);
		Assert.Equal("Bullets/PF_Bullet_" + ball, BulletDefine.m_BulletSrcPaths[BulletDefine.GetWizardBallBulletId(att)]);
		Assert.Equal("Bullets/PF_Bullet_" + meteo, BulletDefine.m_BulletSrcPaths[BulletDefine.GetWizardMeteoBulletId(att)]);
	}

	[Theory]
	[InlineData(1, 30, 73)]
	[InlineData(2, 73, 73)]
	[InlineData(3, 30, 73)]
	[InlineData(4, 30, 30)]
	[InlineData(5, 73, 73)]
	[InlineData(0, 30, 30)]
	public void StageDefine_DoorSounds(int chapter, int door, int daily)
	{
		// Chapters 1, 3, 4 and 0 give door sound 30, and chapters 2 and 5 give 73. The daily sound
		// differs only for chapters 1 and 3, which give 73.
		Assert.Equal(door, StageDefine.GetDoorSndId(chapter));
		Assert.Equal(door, StageDefine.GetDoorSndId_Advent(chapter));
		Assert.Equal(door, StageDefine.GetDoorSndId_PosAdvent(chapter));
		Assert.Equal(daily, StageDefine.GetDoorSndId_Daily(chapter));
	}
}
