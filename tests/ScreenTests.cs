/*
 * Builds scene objects by hand (recorder buttons, the costume inventory panel, web view anchors,
 * an asset bundle loader) and steps the engine by frames to check what their components do. Child
 * hangs named objects under a parent, because these components reach parents and siblings by name.
 * Each test starts with TestEnv.Fresh. The inventory tests share BuildInventory, which seeds five
 * costumes and equips one before activating the panel, and they read the grid through Shown. The
 * tests that change global settings put them back before ending: the auto-record preference and
 * the screen size.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The recorder, the costume inventory, the web views and the asset bundles, each built
/// as its scene would hold it and run by frames.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Setting transform.parent makes the child's local position relative to the parent. Names
	/// matter here: arrange mode moves the inventory under the object named Anchor(Center).
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Each row gives a mode and a stage, then the expected title as a regex, the default tweet,
	/// and the metadata joined as key=value. Story stage 999 expects the nickname plus seconds as
	/// the title, with no tweet and no metadata.
	/// </summary>
	[Theory]
	[InlineData(EnumDefine.GameModeT.STORY, 16, "Normal 1-1", "I cleared Normal 1-1!", "Stage=1-1 Score=3 Difficulty=Normal")]
	[InlineData(EnumDefine.GameModeT.STORY, 999, @"Tester : \d+\.\d\d sec", "", "")]
	[InlineData(EnumDefine.GameModeT.PVP_TEAM, 0, "Arena Battle", "I fought in the Arena!", "Arena=Team")]
	[InlineData(EnumDefine.GameModeT.ADVENT, 2, "Advent: Ice Golem", "I beat Ice Golem in Advent!", "Advent=2 Score=3 Difficulty=Hard")]
	[InlineData(EnumDefine.GameModeT.RAID, 2, "Raid: Thunder King", "I beat Thunder King in a Raid!", "Raid=1 Score=3 Difficulty=Hell")]
	[InlineData(EnumDefine.GameModeT.INFINITY_TOWER, 35, "Infinity Tower", "I climbed the Infinity Tower!", "InfinityTower= Score=1234 ClearStage=35")]
	[InlineData(EnumDefine.GameModeT.DAILY, 1, "Daily Dungeon: Goblin Chief", "I beat Goblin Chief in the Daily Dungeon!", "Daily=1 Score=3 Difficulty=Normal")]
	[InlineData(EnumDefine.GameModeT.GVG, 0, "Guild Battle", "I fought in a Guild Battle!", "GvG=Team")]
	public void Kamcord_AutoRecordsAndStopButtonTitlesTheVideoByMode(EnumDefine.GameModeT mode, int stageID, string title, string tweet, string metadata)
	{
		TestEnv.Fresh();
		FileManager.init();
		Kamcord.SetEnabled(true);
		// Kamcord keeps its state on the class. Stopping recording and clearing the tweet keeps
		// one row from leaking into the next.
		Kamcord.StopRecording();
		Kamcord.SetDefaultTweet("");
		PlayerDataManager.SetNickName("Tester");
		PlayerDataManager.SetGameModeT(mode);
		PlayerDataManager.SetStageID(stageID);
		BattleManager.SetRank(EnumDefine.StageRankT.A);
		BattleManager.SetIFTowerScore(1234);
		// Turns auto-record on through OptionUI, so the buttons start recording as they come up.
		PlayerPrefs.SetInt("Option_AutoRec", 1);
		OptionUI.LoadOptionInfo();

		new GameObject("Kamcord").AddComponent<EnKamcord>();
		GameObject btns = new GameObject("KamcordBtn");
		// The object stays inactive until its label and button fields are set, so its startup code
		// sees them wired.
		btns.SetActive(false);
		KamcordBtnUI ui = btns.AddComponent<KamcordBtnUI>();
		ui.m_LabelStart = Child(btns, "Label_Start").AddComponent<UILabel>();
		ui.m_LabelStop = Child(btns, "Label_Stop").AddComponent<UILabel>();
		ui.m_StartBtnObj = Child(btns, "Btn_Start");
		ui.m_StopBtnObj = Child(btns, "Btn_Stop");
		btns.SetActive(true);
		// A tenth of a second of frames lets the auto-record start.
		Engine.Run(0.1f);

		// While recording, the labels read REC and STOP and only the stop button is active.
		Assert.Equal("REC STOP", ui.m_LabelStart.text + " " + ui.m_LabelStop.text);
		Assert.True(Kamcord.IsRecording());
		Assert.True(ui.m_StopBtnObj.activeSelf && !ui.m_StartBtnObj.activeSelf);

		ui.PushStopBtn();
		Engine.Run(0.1f);
		// Auto-record is turned back off so later tests do not begin recording.
		PlayerPrefs.SetInt("Option_AutoRec", 0);
		OptionUI.LoadOptionInfo();

		// The regex is anchored, so the stage-999 row matches any time such as "Tester : 12.34
		// sec".
		Assert.Matches("^" + title + "$", Kamcord.VideoTitle);
		Assert.Equal(tweet, Kamcord.DefaultTweet);
		// Entries are joined in order as key=value, for example "Stage=1-1 Score=3
		// Difficulty=Normal". Rank A shows as Score=3 in these rows, and the tower row carries the
		// set score 1234.
		Assert.Equal(metadata, string.Join(" ", Kamcord.DeveloperMetadata.Select(m => m.Key + "=" + m.Value.Value)));
		Assert.Equal("Watch my play! https://example.com/r/twitter", Kamcord.TwitterDescription);
		Assert.True(UIHelper.GetKamcordScript().IsVideoRecorded());
		Assert.True(ui.m_StartBtnObj.activeSelf && !ui.m_StopBtnObj.activeSelf);
	}

	/// <summary>The inventory panel as the inventory scene holds it, with five costumes, one worn.</summary>
	static Inven_CostumeInventoryUI BuildInventory()
	{
		TestEnv.Fresh();
		FileManager.init();
		// This is the live costume list, so clearing and adding here changes what the panel lists.
		List<_BaseItem> items = PlayerDataManager.GetItemList(EnumDefine.ItemGroupT.Costume);
		items.Clear();
		items.Add(new _BaseItem(3001, EnumDefine.PartsT.UP));
		items.Add(new _BaseItem(1002, EnumDefine.PartsT.WP));
		items.Add(new _BaseItem(2001, EnumDefine.PartsT.HM));
		items.Add(new _BaseItem(1001, EnumDefine.PartsT.WP));
		items.Add(new _BaseItem(5001, EnumDefine.PartsT.BK));
		// items[3] is costume 1001, worn as the archer weapon. The grid assertions expect it left
		// out.
		PlayerDataManager.SetCostumeEquip(EnumDefine.JobT.AC, EnumDefine.ChEquipT.WP, items[3]);

		// The camera holds both Anchor(Center) and the inventory's own 05_Anchor(Center) path.
		// Arrange mode moves the panel between them.
		GameObject camera = Child(new GameObject("UI Root"), "Camera");
		Child(camera, "Anchor(Center)");
		GameObject panel = Child(Child(Child(camera, "Panel_UI_07_Inventory"), "05_Anchor(Center)"), "CostumeInventory");
		panel.SetActive(false);
		// x 10 is the position that closing arrange mode must restore.
		panel.transform.localPosition = new Vector3(10f, 20f, 0f);
		Inven_CostumeInventoryUI inv = panel.AddComponent<Inven_CostumeInventoryUI>();
		inv.m_ScrollView = Child(panel, "ScrollView").AddComponent<UIScrollView>();
		inv.m_GridObj = Child(inv.m_ScrollView.gameObject, "Grid");
		// Four slots per line. Shown reads slots in order of x.
		inv.m_GridObj.AddComponent<UIGridEx>().maxPerLine = 4;
		inv.m_UiPopUpPartsList = Child(panel, "PopupList").AddComponent<UIPopupList>();
		inv.m_LabelInvenSize = Child(panel, "Label_Size").AddComponent<UILabel>();
		inv.m_TopPanel = Child(panel, "Panel_Top").AddComponent<UIPanel>();
		inv.m_ScrollPanel = Child(panel, "Panel_Scroll").AddComponent<UIPanel>();
		inv.m_FilterPanel = Child(panel, "Panel_Filter").AddComponent<UIPanel>();
		// Depth 1 is the starting value that arrange mode raises to 16.
		inv.m_TopPanel.depth = 1;
		inv.m_CloseBtnObj = Child(panel, "Btn_Close");
		inv.m_BackBGObj = Child(panel, "BackBG");
		inv.m_BoxCollider = panel.AddComponent<BoxCollider>();
		panel.SetActive(true);
		// The panel is activated only after every field is wired; one short run then fills the
		// grid.
		Engine.Run(0.05f);
		return inv;
	}

	/// <summary>Item ids of the filled slots, in grid order (left to right).</summary>
	static string Shown(Inven_CostumeInventoryUI inv)
	{
		// Empty slots are skipped and the rest are ordered by x only. That matches grid order
		// while the filled items sit on one four-wide row, as the four shown here do.
		return string.Join(" ", inv.m_GridObj.transform.Cast<Transform>()
			.Select(t => t.GetComponent<Inven_GridItem>()).Where(g => g.m_Item != null)
			.OrderBy(g => g.transform.localPosition.x).Select(g => g.m_Item.GetItemID()));
	}

	[Fact]
	public void CostumeInventory_ListsUnequippedCostumesByFilterAndArrangesOverTheScreen()
	{
		Inven_CostumeInventoryUI inv = BuildInventory();
		Transform panel = inv.transform;

		Assert.Equal(new[] { "All Parts", "Weapon", "Helmet", "Upper", "Lower", "Back" }, inv.m_UiPopUpPartsList.items);
		// Four of the five costumes show: 1001 is worn and so not listed, and the rest come in id
		// order. The size label counts all five against 100.
		Assert.Equal("1002 2001 3001 5001", Shown(inv));
		Assert.Equal("5/100", inv.m_LabelInvenSize.text);

		inv.m_UiPopUpPartsList.value = "Weapon";
		Engine.Run(0.05f);
		Assert.Equal("1002", Shown(inv));
		// The filter narrows the grid but not the count.
		Assert.Equal("5/100", inv.m_LabelInvenSize.text);

		inv.gameObject.SetActive(false);
		// Arrange mode is entered while the panel is inactive. It moves the panel under
		// Anchor(Center) at x -340, raises the top depth, and enables the close button and the
		// collider.
		inv.SetArrangeInvenT();
		Engine.Run(0.05f);
		Assert.Equal("Anchor(Center)", panel.parent.name);
		Assert.Equal(-340f, panel.localPosition.x);
		Assert.Equal(16, inv.m_TopPanel.depth);
		Assert.True(inv.IsArrangeMode() && inv.m_CloseBtnObj.activeSelf && inv.m_BoxCollider.enabled);

		// Closing undoes the move, back to the old parent and x 10, and hides the panel.
		inv.PushCloseBtnInPopup();
		Assert.Equal("05_Anchor(Center)", panel.parent.name);
		Assert.Equal(10f, panel.localPosition.x);
		Assert.False(inv.IsArrangeMode() || inv.m_CloseBtnObj.activeSelf || inv.gameObject.activeSelf);

		// Shown again, the panel scrolls back to the top on its next frame.
		inv.m_ScrollView.scrollOffset = new Vector3(0f, 300f, 0f);
		inv.gameObject.SetActive(true);
		Engine.Run(0.05f);
		Assert.Equal(0f, inv.m_ScrollView.scrollOffset.y);
	}

	[Fact]
	public void CostumeInventory_FilterWithNoMatchShowsOnlyEmptySlots()
	{
		Inven_CostumeInventoryUI inv = BuildInventory();

		inv.m_UiPopUpPartsList.value = "Lower";
		Engine.Run(0.05f);

		Inven_GridItem[] slots = inv.m_GridObj.transform.Cast<Transform>().Select(t => t.GetComponent<Inven_GridItem>()).ToArray();
		// With no match, all 100 slots are still laid out, each one active and empty.
		Assert.Equal(100, slots.Length);
		Assert.All(slots, s => Assert.True(s.gameObject.activeSelf && s.m_Item == null));
	}

	[Fact]
	public void WebView_OpensWithinTheAnchorsHidesUnderAPopupAndCloses()
	{
		TestEnv.Fresh();
		// A 1920x1080 screen; it is set back to 1280x720 at the end.
		Screen.width = 1920;
		Screen.height = 1080;
		GameObject camera = Child(new GameObject("UI Root"), "Camera");
		UIManager.AttachCommonUIAll(camera);
		GameObject leftTop = Child(camera, "LeftTop");
		GameObject rightBottom = Child(camera, "RightBottom");
		// The anchors at (-400,300) and (400,-200) bound the view. The expected margins are left
		// 360, top 90, right 360, bottom 240.
		leftTop.transform.localPosition = new Vector3(-400f, 300f, 0f);
		rightBottom.transform.localPosition = new Vector3(400f, -200f, 0f);

		WebViewManager.Instance.OpenWebViewEx(0, "https://example.com/notice", leftTop, rightBottom);
		Engine.Run(0.05f);
		WebViewObject view = GameObject.Find("WebView_0").GetComponent<WebViewObject>();
		Assert.Equal("https://example.com/notice", view.Url);
		Assert.Equal(new[] { 360, 90, 360, 240 }, new[] { view.MarginLeft, view.MarginTop, view.MarginRight, view.MarginBottom });
		Assert.True(view.Visibility);

		// Showing the small selection popup hides the view, and hiding the popup shows it again,
		// each after a run of frames.
		GameObject popup = UIManager.GetCommonUI(UIManager.CommonUI.PopUpSmallSel);
		popup.SetActive(true);
		Engine.Run(0.05f);
		Assert.False(view.Visibility);
		popup.SetActive(false);
		Engine.Run(0.05f);
		Assert.True(view.Visibility);

		WebViewManager.Instance.CloseWebView(0);
		Engine.Run(0.05f);
		Assert.False(view.Visibility);
		Screen.width = 1280;
		Screen.height = 720;

		// Destroying the manager's object ends its init state. The zero-length frame lets the
		// destroy take effect.
		UnityEngine.Object.Destroy(WebViewManager.Instance.gameObject);
		Engine.Frame(0f);
		Assert.False(WebViewManager.IsInit());
	}

	[Fact]
	public void AssetBundles_DownloadCacheGetUnloadAndCleanForReload()
	{
		TestEnv.Fresh();
		string file = Path.Combine(Path.GetTempPath(), "ui-" + Guid.NewGuid().ToString("N") + ".bundle");
		File.WriteAllText(file, "ui atlas bundle");
		string url = new Uri(file).AbsoluteUri;
		// A plain MonoBehaviour, used only to host the coroutine.
		MonoBehaviour loader = new GameObject("Loader").AddComponent<MonoBehaviour>();

		// Clears registrations left by earlier tests.
		AssetBundleManager.CleanForReload();
		AssetBundleManager.AddBundleInfo("ui", 1);
		AssetBundleManager.AddBundleInfo("sound", 2);
		// Adding "ui" again replaces its version in place, so the list reads "ui3 sound2".
		AssetBundleManager.AddBundleInfo("ui", 3);
		Assert.Equal("ui3 sound2", string.Join(" ", AssetBundleManager.GetBundleInfoList().Select(b => b.name + b.version)));

		loader.StartCoroutine(AssetBundleManager.downloadAssetBundle(url, 3));
		// Steps frames until loading ends. Success is a separate flag.
		Assert.True(Engine.RunUntil(() => !AssetBundleManager.IsLoadStart()));
		Assert.True(AssetBundleManager.IsLoadSuccess());
		AssetBundle bundle = AssetBundleManager.getAssetBundle(url, 3);
		Assert.Equal("ui atlas bundle", System.Text.Encoding.UTF8.GetString(bundle.bytes));

		// Unloaded, the same version comes back from the cache though the file is gone.
		File.Delete(file);
		AssetBundleManager.Unload(url, 3, false);
		// Unload with false drops the bundle from the manager's table.
		Assert.Null(AssetBundleManager.getAssetBundle(url, 3));
		loader.StartCoroutine(AssetBundleManager.downloadAssetBundle(url, 3));
		Assert.True(Engine.RunUntil(() => !AssetBundleManager.IsLoadStart()));
		Assert.True(AssetBundleManager.IsLoadSuccess());
		bundle = AssetBundleManager.getAssetBundle(url, 3);
		Assert.NotNull(bundle);

		// Empties the table, and the bundle held from before reports itself unloaded.
		AssetBundleManager.CleanForReload();
		Assert.Equal(0, AssetBundleManager.GetBundleNum());
		Assert.True(AssetBundleManager.getAssetBundle(url, 3) == null && bundle.unloaded);
	}

	[Fact]
	public void AssetBundles_ABundleThatFailsToLoadIsNotKept()
	{
		TestEnv.Fresh();
		string url = new Uri(Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N") + ".bundle")).AbsoluteUri;
		MonoBehaviour loader = new GameObject("Loader").AddComponent<MonoBehaviour>();

		// The file never exists, so the load fails. Nothing is kept for the URL, and the file
		// error is logged.
		loader.StartCoroutine(AssetBundleManager.downloadAssetBundle(url, 1));
		Assert.True(Engine.RunUntil(() => !AssetBundleManager.IsLoadStart()));

		Assert.False(AssetBundleManager.IsLoadSuccess());
		Assert.Null(AssetBundleManager.getAssetBundle(url, 1));
		Assert.True(TestEnv.Logged("Error : Could not find file"));
	}
}
