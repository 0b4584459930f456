/*
 * Builds the rank, leaderboard and title panels by hand, as a scene would, and checks what their
 * rows show after tab clicks and frames. Grid, Row and ChengJiuPrefab make the pieces that Panel
 * puts together, and Set fills private serialized fields by reflection. The tests fill
 * Global.PlayerInfo, PlayerPrefs and RankDataManager first, then open a tab and read labels.
 * Thisweek and Rows return the this-week rows sorted top first, and Line joins a row's rank, name
 * and score for comparison. Several tests end with NoExceptions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RankTests : TestBase
{
	static GameObject Grid(string name, GameObject parent, out GameObject panel)
	{
		// A 400-by-400 clip range and 100-high cells give the list a fixed visible area and row
		// spacing.
		panel = Make(name, parent, typeof(UIPanel), typeof(UIDraggablePanel));
		panel.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 400, 400);
		GameObject grid = Make("Grid", panel, typeof(UIGrid));
		grid.GetComponent<UIGrid>().cellHeight = 100;
		return grid;
	}

	static GameObject Row(string[] labels, string[] sprites, params System.Type[] comps)
	{
		// A prefab row, so that the panel clones copies of it rather than using it directly.
		GameObject row = UnityHost.CreatePrefab("Row");
		foreach (string n in labels) Label<UILabel>(n, row);
		// Label<T> is used to make sprite and texture children as well as labels.
		foreach (string n in sprites) Label<UISprite>(n, row);
		Label<UITexture>("Texture_KakaoImg", row);
		foreach (System.Type t in comps) row.AddComponent(t);
		return row;
	}

	// The achievement row prefab "Prefabs/PlayerChengJiuItem", registered as the host would.
	static void ChengJiuPrefab()
	{
		GameObject item = UnityHost.CreatePrefab("PlayerChengJiuItem");
		Label<UILabel>("Label_Name", item); Label<UILabel>("Label", item);
		Label<UISprite>("SpriteIcon", item); Label<UISprite>("SpriteItem", item);
		// The button is given a BoxCollider so UICamera clicks can reach it. ClickChengJiuItem on
		// it is what claims the reward in J26.
		GameObject button = Make("Button", item, typeof(BoxCollider), typeof(UIButton), typeof(ClickChengJiuItem));
		Label<UISprite>("Background", button);
		item.AddComponent<ChengJiuItem>();
		UnityHost.RegisterPrefab("Prefabs/PlayerChengJiuItem", item);
	}

	// The rank panel with its tabs: achievements and this week's list, the player record.
	static RankPanel Panel()
	{
		ChengJiuPrefab();
		GameObject go = Make("RankPanel");
		go.tag = "RankPanel";
		go.SetActive(false);
		RankPanel panel = go.AddComponent<RankPanel>();
		panel.m_infoThisweekRank = Make("Thisweek", go);
		// Achievement rows are made under this ScrollGrid; J26 counts its children.
		Make("ScrollGrid", panel.m_infoThisweekRank);
		GameObject p;
		panel.m_infoThisweekList = new RankTabInfo();
		panel.m_infoThisweekList.m_objGrid = Grid("ThisweekList", panel.m_infoThisweekRank, out p);
		panel.m_infoThisweekList.m_objPanel = p;
		panel.m_infoThisweekList.m_objItem = Row(new[] { "Label_Name", "Label_Rank", "Label_Score" }, new[] { "Sprite_Background", "Sprite_PlaneImg", "Button_Star_BG" }, typeof(ThisweekRankItemScript));
		Make("Button_StarSend", panel.m_infoThisweekList.m_objItem, typeof(BoxCollider), typeof(ButtonClickEventHelper));
		ThisweekRankItemScript rowScript = panel.m_infoThisweekList.m_objItem.GetComponent<ThisweekRankItemScript>();
		// The sprite names are plain strings so the tests can read them back: "self" marks the
		// player's row, "sent" a star already sent, and "on" the player's own receiving switch.
		rowScript.m_userStarSend = "send"; rowScript.m_userStarAccept = "sent"; rowScript.m_selfBG = "self"; rowScript.m_selfStarRecvOn = "on"; rowScript.m_userBG = "user";
		Make("Sprite_KakaoBG", panel.m_infoThisweekList.m_objItem, typeof(BoxCollider), typeof(ButtonClickEventHelper));
		// The detail panel that a tap on a row's Sprite_KakaoBG shows. J23 finds it under
		// CommonPanel.
		rowScript.m_panelUserDetailInfo = Row(new[] { "Label_Name", "Label_Thisweek_HighScore", "Label_BestScore" }, new[] { "Sprite_PlaneImage" }, typeof(UserDetailInfoScript));
		panel.m_infoPlayerRecord = new RecordTabInfo();
		panel.m_infoPlayerRecord.m_objGrid = Grid("Record", go, out p);
		panel.m_infoPlayerRecord.m_objPanel = p;
		panel.m_infoPlayerRecord.m_objItem = Row(new[] { "Label_Name", "Label_Value" }, new[] { "Sprite_PlaneImg" }, typeof(PlayerRecordItemScript));
		Set(panel, "chenghao", Label<UILabel>("Chenghao", go));
		Set(panel, "level", Label<UILabel>("Level", go));
		GameObject tabs = Make("Tabs", go);
		// Both tabs share the Tabs radio root and send their events to the panel object.
		foreach (string n in new[] { "Checkbox_ThisweekRank", "Checkbox_PlayerRecord" })
		{
			UICheckbox cb = Make(n, tabs, typeof(BoxCollider)).AddComponent<UICheckbox>();
			cb.radioButtonRoot = tabs.transform;
			cb.eventReceiver = go;
		}
		go.SetActive(true);
		UnityHost.Frame();
		return panel;
	}

	// a [SerializeField] private field, as the scene sets it
	static void Set(object o, string field, object value)
	{
		// Only instance fields that are not public and declared on the object's own type are
		// found. A wrong name gives null from GetField and throws at SetValue.
		o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);
	}

	static string Text(GameObject row, string name)
	{
		return row.transform.FindChild(name).GetComponent<UILabel>().text;
	}

	// the this-week tab opened: its rows top first, as "rank name score"
	static List<GameObject> Thisweek(RankPanel panel)
	{
		// Clicks the tab, then runs a frame so the rows are built before they are read.
		UICamera.Click(GameObject.Find("Checkbox_ThisweekRank"));
		UnityHost.Frame();
		return Rows(panel);
	}

	static List<GameObject> Rows(RankPanel panel)
	{
		return panel.m_infoThisweekList.m_objGrid.GetComponentsInChildren<ThisweekRankItemScript>()
			.Select(r => r.gameObject).OrderByDescending(r => r.transform.localPosition.y).ToList();
	}

	static string Line(GameObject row)
	{
		return Text(row, "Label_Rank") + " " + Text(row, "Label_Name") + " " + Text(row, "Label_Score");
	}

	[Fact]
	public void J23_ThisweekTabListsFriendsAndStarCoolsDown()
	{
		// a PC login as Alice, whose friends are the rest of the friend table
		PlayerPrefs.SetString("RecentScore", "500");
		GameObject cam = Make("UICamera", null, typeof(UICamera));
		LoginSendEventHandler login = Make("LoginBtn", cam, typeof(UIButton), typeof(LoginSendEventHandler)).GetComponent<LoginSendEventHandler>();
		login.InputObj = Make("Input", cam);
		login.infoMsg = Label<UILabel>("Info", cam);
		UILabel id = Label<UILabel>("UILabel", login.InputObj);
		UnityHost.Frame();
		// 10001 is Alice, whose friends are the other four users of the table.
		id.text = "10001";
		UICamera.Click(login.gameObject);
		UnityHost.Advance(0.3f);
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		PlayerInfo player = Global.PlayerInfo;
		// what a server would tell of the friends' week: their scores, and that Bob takes stars
		player.GetScoreData("10002").RecentScore = 900;
		// Bob takes stars, so only a star to Bob asks for confirmation.
		player.GetScoreData("10002").SendMgs = true;
		player.GetScoreData("10003").RecentScore = 100;
		player.GetScoreData("10004").RecentScore = 700;
		player.GetScoreData("10004").HighScore = 1200;
		CommonMessageBox box = MessageBox(Make("UI", null, typeof(UICamera)));
		RankPanel panel = Panel();

		List<GameObject> rows = Thisweek(panel);
		// Sorted by this week's score, with Eve, who has none, shown as 0. Alice's row is the
		// third one and carries the "self" background.
		Assert.Equal(new[] { "1 Bob 900", "2 Dave 700", "3 Alice 500", "4 Carol 100", "5 Eve 0" }, rows.Select(Line));
		Assert.Equal("self", rows[2].transform.FindChild("Sprite_Background").GetComponent<UISprite>().spriteName);

		UICamera.Click(rows[1].transform.FindChild("Sprite_KakaoBG").gameObject);
		UserDetailInfoScript detail = GameObject.Find("CommonPanel").GetComponentInChildren<UserDetailInfoScript>();
		// Dave's detail shows his week score 700 and his best score 1200.
		Assert.Equal("Dave 700 1200", Text(detail.gameObject, "Label_Name") + " " + Text(detail.gameObject, "Label_Thisweek_HighScore") + " " + Text(detail.gameObject, "Label_BestScore"));

		GameObject star = rows[0].transform.FindChild("Button_StarSend").gameObject;
		UICamera.Click(star);
		Assert.True(box.gameObject.activeSelf);
		TapOk(box);
		// Confirming sets a one-hour wait of 3600 seconds and marks the star as sent. The second
		// tap then opens no box.
		Assert.Equal(3600, player.GetScoreData("10002").NextSendSecond);
		Assert.Equal("sent", rows[0].transform.FindChild("Button_Star_BG").GetComponent<UISprite>().spriteName);
		UICamera.Click(star);
		Assert.False(box.gameObject.activeSelf);

		// the week's rows drop Dave, who takes no stars, below the player, whose row is then the one that showed Dave;
		// the player's own star button switches receiving stars, and the row keeps its rank
		player.GetScoreData("10004").RecentScore = 300;
		UICamera.Click(GameObject.Find("Checkbox_PlayerRecord"));
		rows = Thisweek(panel);
		Assert.Equal("2 Alice 500", Line(rows[1]));
		// On the player's own row the star button switches star receiving after an Ok, and
		// AcceptableMsg turns true.
		UICamera.Click(rows[1].transform.FindChild("Button_StarSend").gameObject);
		TapOk(box);
		Assert.True(player.AcceptableMsg);
		// Read again without reopening the tab: the row keeps rank 2 and now shows "on".
		rows = Rows(panel);
		Assert.Equal("2 Alice 500", Line(rows[1]));
		Assert.Equal("on", rows[1].transform.FindChild("Button_Star_BG").GetComponent<UISprite>().spriteName);

		// logged out, then a Kakao login: the player and the app friends, not the PC friends nor the invitable ones
		KakaoManager.Get.Logout();
		KakaoSignIn.Reset();
		// Choi is a friend but not an app friend, so Choi gets no row. Lee has no score and shows
		// 0.
		foreach (string f in new[] { "k2|Lee|u2|false", "k3|Park|u3|false", "k4|Choi|u4|false" })
			KakaoSignIn.Friends.Add(f);
		KakaoSignIn.AppFriends.Add("k2|Lee|u2|false");
		KakaoSignIn.AppFriends.Add("k3|Park|u3|false");
		SignIn("Kim");
		UnityHost.Frame();
		player.GetScoreData("k3").RecentScore = 800;
		// A fresh panel is built for the new login, and Park's 800 puts Park above the player's
		// 500.
		rows = Thisweek(Panel());
		Assert.Equal(new[] { "1 Park 800", "2 Kim 500", "3 Lee 0" }, rows.Select(Line));
		NoExceptions();
	}

	[Fact]
	public void J24_RecordTabShowsPlayerTotals()
	{
		PlayerInfo player = Global.PlayerInfo;
		player.OnInit(new RES_INIT());
		player.TotalPlayCount = 12; player.TotalCore = 3400; player.TotalKill = 250; player.TotalBossKill = 7;
		player.HighScore = 9000; player.HighKill = 120; player.HighBossKill = 3;
		// Play time is stored in seconds: 3720 is 62 minutes, shown as "1h 2m".
		PlayerPrefs.SetString("maxGameTime", "3720");
		RankPanel panel = Panel();

		UICamera.Click(GameObject.Find("Checkbox_PlayerRecord"));
		UnityHost.Frame();
		// Rows whose value label is hidden are skipped, leaving the eight totals in grid order.
		List<string> rows = panel.m_infoPlayerRecord.m_objGrid.GetComponentsInChildren<PlayerRecordItemScript>()
			.Where(r => r.transform.FindChild("Label_Value").gameObject.activeSelf)
			.Select(r => Text(r.gameObject, "Label_Name") + "=" + Text(r.gameObject, "Label_Value")).ToList();
		Assert.Equal(new[] { "Play time=1h 2m", "Flights=12", "Core taken=3400", "Enemies down=250", "Bosses down=7",
			"Best score=9000", "Most enemies down=120", "Most bosses down=3" }, rows);
		// Opening the record tab hides the this-week content.
		Assert.False(panel.m_infoThisweekRank.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void J25_LeaderboardShowsTopTenAndPaysAwardOnce()
	{
		// The region board is read from stored JSON entries under regionRank_0, regionRank_1 and
		// so on.
		PlayerPrefs.SetString("regionRank_0", "{\"role_id\":20001,\"name\":\"Zed\",\"ranking\":1,\"jifen\":5000,\"time\":0}");
		PlayerPrefs.SetString("regionRank_1", "{\"role_id\":20002,\"name\":\"Yan\",\"ranking\":2,\"jifen\":1000,\"time\":0}");
		PlayerInfo player = Global.PlayerInfo;
		player.OnInit(new RES_INIT());
		player.UserID = "10001"; player.UserName = "Alice";
		// Added out of order, and the local tab shows them sorted: Ben 800, Cy 500, Ann 300. The
		// fourth item stays empty, and its two blank labels joined give "  ".
		foreach (KeyValuePair<string, int> e in new Dictionary<string, int> { { "Ann", 300 }, { "Ben", 800 }, { "Cy", 500 } })
			RankDataManager.Get.addLocalRank(e.Key, e.Value);
		// Puts the player's 2000 between Zed's 5000 and Yan's 1000, so the region tab shows the
		// player second, with the name in red.
		Server.Get.UpJifen(10001, 2000, null);

		GameObject go = Make("RankWorldPanel");
		go.SetActive(false);
		RankWorldPanel panel = go.AddComponent<RankWorldPanel>();
		PlayerRankItem[] items = new PlayerRankItem[10];
		for (int i = 0; i < 10; ++i)
		{
			GameObject row = Make("Item" + i, go);
			items[i] = row.AddComponent<PlayerRankItem>();
			// Each of the ten rows gets its private rank, name and score labels, named after the
			// fields so shown can read them.
			foreach (string f in new[] { "m_rank", "m_name", "m_code" }) Set(items[i], f, Label<UILabel>(f, row));
		}
		Set(panel, "items", items);
		UIButtonMessage award = Button("GetedAward_Button", go, go, "OnEventClick").GetComponent<UIButtonMessage>();
		Set(panel, "sendObj", award);
		foreach (string n in new[] { "Checkbox_Local", "Checkbox_Region", "Checkbox_World" })
		{
			UICheckbox cb = Make(n, go, typeof(BoxCollider)).AddComponent<UICheckbox>();
			cb.radioButtonRoot = go.transform; cb.eventReceiver = go;
		}
		go.SetActive(true);
		UnityHost.Frame();

		UICamera.Click(GameObject.Find("Checkbox_Local"));
		UnityHost.Frame();
		System.Func<int, string> shown = i => Text(items[i].gameObject, "m_rank") + " " + Text(items[i].gameObject, "m_name") + " " + Text(items[i].gameObject, "m_code");
		Assert.Equal(new[] { "1 Ben 800", "2 Cy 500", "3 Ann 300", "  " }, Enumerable.Range(0, 4).Select(shown));
		// The local board is saved entry by entry, so the third entry, Ann, is under localRank_2.
		Assert.Contains("Ann", PlayerPrefs.GetString("localRank_2"));
		Assert.False(award.gameObject.activeSelf);

		UICamera.Click(GameObject.Find("Checkbox_Region"));
		UnityHost.Frame();
		Assert.Equal(new[] { "1 Zed 5000", "2 我 2000", "3 Yan 1000" }, Enumerable.Range(0, 3).Select(shown));
		Assert.Equal(Color.red, items[1].transform.FindChild("m_name").GetComponent<UILabel>().color);
		int core = player.Core;
		// The award adds 500 core and stores "1" under ItemScoreBonus. After a frame the button no
		// longer takes clicks, and core is unchanged.
		Assert.True(UICamera.Click(award.gameObject));
		Assert.Equal(core + 500, player.Core);
		Assert.Equal("1", PlayerPrefs.GetString("ItemScoreBonus"));
		UnityHost.Frame();
		Assert.False(UICamera.Click(award.gameObject));
		Assert.Equal(core + 500, player.Core);
		NoExceptions();
	}

	[Fact]
	public void LocalBoardKeepsTheTenBest()
	{
		// Eleven scores from 100 to 1100 in mixed order: the board keeps the ten highest, sorted
		// down, and drops 100.
		foreach (int score in new[] { 500, 900, 200, 1100, 700, 300, 1000, 600, 400, 800, 100 })
			RankDataManager.Get.addLocalRank("P" + score, score);
		Assert.Equal(new long[] { 1100, 1000, 900, 800, 700, 600, 500, 400, 300, 200 }, RankDataManager.Get.localRanks.Select(r => r.jifen));
	}

	[Fact]
	public void J26_AchievementMetIsClaimedOnce()
	{
		PlayerInfo player = Global.PlayerInfo;
		player.OnInit(new RES_INIT());
		// Twelve flights meets the first flight tier of 10 but not the next of 20.
		player.TotalPlayCount = 12;
		RankPanel panel = Panel();

		UICamera.Click(GameObject.Find("Checkbox_ThisweekRank"));
		UnityHost.Frame();
		Transform grid = panel.m_infoThisweekRank.transform.FindChild("ScrollGrid");
		// Seven achievement rows, with the flight one first showing a reward of x50. The third
		// row's button is disabled because its goal is not met.
		Assert.Equal(7, grid.childCount);
		GameObject flights = grid.GetChild(0).gameObject;
		Assert.Equal("总飞行次数10次", Text(flights, "Label_Name"));
		Assert.Equal("x50", Text(flights, "Label"));
		Assert.False(grid.GetChild(2).FindChild("Button").GetComponent<UIButton>().isEnabled);

		int core = player.Core;
		GameObject button = flights.transform.FindChild("Button").gameObject;
		// Claiming adds 50 core and moves the row to the 20-flight tier. With 12 flights that tier
		// cannot be claimed, so the second click is refused.
		Assert.True(UICamera.Click(button));
		Assert.Equal(core + 50, player.Core);
		Assert.Equal("总飞行次数20次", Text(flights, "Label_Name"));
		Assert.False(UICamera.Click(button));
		Assert.Equal(core + 50, player.Core);
		NoExceptions();
	}

	[Fact]
	public void J27_TitlePanelShowsCurrentAndNextTitle()
	{
		Global.PlayerInfo.OnInit(new RES_INIT());
		// The level, and with it the title, is derived from exp. The next title must differ and
		// have a higher level than the current one.
		Global.PlayerInfo.exp = 350;
		GameObject go = Make("ChenghaoPanel");
		ChenghaoPanel panel = go.AddComponent<ChenghaoPanel>();
		panel.m_dangqian = Label<UILabel>("cur", go); panel.m_jiacheng = Label<UILabel>("curAdd", go); panel.m_dengji = Label<UILabel>("curLv", go);
		panel.m_dangqian1 = Label<UILabel>("next", go); panel.m_jiacheng1 = Label<UILabel>("nextAdd", go); panel.m_dengji1 = Label<UILabel>("nextLv", go);
		UnityHost.Frame();
		QDataGaodaLevel cur = QGameDataMgr.Get.FindLevelChenghao(Global.PlayerInfo.level);
		Assert.Equal(cur.name, panel.m_dangqian.text);
		Assert.Equal(cur.LV.ToString(), panel.m_dengji.text);
		Assert.NotEqual(cur.name, panel.m_dangqian1.text);
		Assert.True(int.Parse(panel.m_dengji1.text) > cur.LV);
		NoExceptions();
	}
}
