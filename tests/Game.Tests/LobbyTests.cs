/*
 * Builds lobby UI pieces in code (bottom menu, top tabs, notice popups, message boxes, attendance
 * card, settings, sound and exit) and drives them through clicks, frames, key presses and advanced
 * time on UnityHost. Ui, StartButton, Bottom and Ticker are shared builders. Ticker extends Bottom
 * with an announcement panel whose non-public label is set by reflection. TabProbe counts
 * OnTabActive so a test can see which panel a tab switch woke. Several tests prime
 * Global.PlayerInfo and PlayerPrefs before building, then run frames and check labels, active
 * flags and stored values.
 */
using System;
using UnityEngine;
using Xunit;

public class LobbyTests : TestBase
{
	// counts the OnTabActive messages that a lobby panel gets
	class TabProbe : MonoBehaviour
	{
		/// <summary>
		/// J07 expects exactly 1 on each panel a tab opens, so a panel woken twice would fail the
		/// test.
		/// </summary>
		public int active;
		void OnTabActive() { active++; }
	}

	// the NGUI camera that the lobby's UI hangs under
	static GameObject Ui()
	{
		// Returns the child Camera, not the root, so everything a test builds with Ui() as parent
		// hangs under the UICamera object.
		return Make("Camera", Make("UI Root"), typeof(UICamera));
	}

	/// <summary>
	/// Builds the start/ready button with the collider, sprite, button and sound components it is
	/// clicked through. J07 passes null for box, a case where no message is expected.
	/// </summary>
	static EventStartAndReady StartButton(GameObject parent, CommonMessageBox box)
	{
		GameObject go = Make("StartButton", parent, typeof(BoxCollider), typeof(UISprite), typeof(UIButton), typeof(UIButtonSound), typeof(EventStartAndReady));
		EventStartAndReady s = go.GetComponent<EventStartAndReady>();
		s.MessageBox = box;
		s.Label_Star = Label<UILabel>("Label_Star", go);
		return s;
	}

	// the bottom menu with its labels, the shop (core / crystal / star tabs), option and rank panels, all closed
	static CommonBottomMenu Bottom(GameObject ui)
	{
		GameObject bottom = Make("CommonBottomMenu", ui, typeof(CommonBottomMenu));
		bottom.tag = "UI_CommonBottomMenu";
		CommonBottomMenu menu = bottom.GetComponent<CommonBottomMenu>();
		menu.CoreLabel = Label<UILabel>("CoreLabel", bottom);
		menu.CrystalLabel = Label<UILabel>("CrystalLabel", bottom);
		menu.StarText = Make("StarText", bottom, typeof(UILabel), typeof(CommonBottomStarText)).GetComponent<CommonBottomStarText>();
		// StorePanel(ui) builds the shop. The menu keeps only its GameObject, and the star-shop
		// test gets ItemShopPanel back from it.
		menu.BuyStorePanel = StorePanel(ui).gameObject;
		menu.OptionPanel = Make("OptionPanel", ui);
		menu.RankPanel = Make("RankPanel", ui);
		// All three start closed, so a test can tell which one a bottom button opened.
		foreach (GameObject p in new[] { menu.BuyStorePanel, menu.OptionPanel, menu.RankPanel }) p.SetActive(false);
		return menu;
	}

	// the bottom menu with its closed ticker
	static CommonBottomMenu Ticker(GameObject ui, out UILabel ticker)
	{
		CommonBottomMenu bottom = Bottom(ui);
		bottom.announdPanel = Make("AnnouncementPanel", ui, typeof(AnnouncementPanel)).GetComponent<AnnouncementPanel>();
		ticker = Label<UILabel>("Message", bottom.announdPanel.gameObject);
		// AnnouncementPanel keeps its ticker label in a non-public instance field named message,
		// so it is assigned by reflection. If that field were renamed, GetField would return null
		// and SetValue would throw.
		typeof(AnnouncementPanel).GetField("message", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(bottom.announdPanel, ticker);
		// The ticker starts closed. The tests expect it to open only when the login answer carried
		// line notices.
		bottom.announdPanel.gameObject.SetActive(false);
		return bottom;
	}

	[Fact]
	public void J06_EventNoticesShowInTurnAndLineNoticesScroll()
	{
		PlayerPrefs.SetString("XinShouStep", "13");
		DateTime today = DateTime.Today;
		// Builds a NoticeInfo active from today plus from days to today plus to days, with the
		// text "Event id", so the popup text shows which notice is up.
		Func<int, NoticeShowType, int, int, NoticeInfo> notice = (id, show, from, to) =>
			new NoticeInfo { ID = id, Show = show, StartTime = today.AddDays(from), EndTime = today.AddDays(to), Message = "Event " + id };
		// from the login answer: every time, once a day, once (already shown), and an expired one
		GameServer.EventNotice = LitJson.JsonMapper.ToJson(new[] { notice(1, NoticeShowType.EveryTime, -1, 1),
			notice(2, NoticeShowType.OnceADay, 0, 3), notice(3, NoticeShowType.OnlyOne, -2, 2), notice(4, NoticeShowType.EveryTime, -5, -2) });
		GameServer.LineNotice = LitJson.JsonMapper.ToJson(new[] { notice(5, NoticeShowType.EveryTime, -1, 1), notice(6, NoticeShowType.EveryTime, 0, 1) });
		// ConnectServer takes the serialised lists set on GameServer above, so both must be
		// assigned before it.
		KakaoManager.Get.ConnectServer();
		// With this record of an earlier showing, notice 3 is expected to stay hidden. Notice 4
		// ended two days ago, so only 1 and then 2 should pop up.
		DataSerializeMgr.SetString("NoticePopup3", string.Format("{0:d}", today.AddDays(-1)));
		GameObject ui = Ui();
		GameObject checker = Make("EventNoticeChecker", ui, typeof(EventNoticeChecker));
		GameObject popup = Make("EventNoticePopup", ui, typeof(EventNoticePopup));
		checker.GetComponent<EventNoticeChecker>().EventNoticeObject = popup;
		Label<UILabel>("LabelTitle", popup);
		UILabel message = Label<UILabel>("LabelMessage", popup);
		GameObject close = Make("CloseButton", popup, typeof(EventNoticePopupCloser));
		close.GetComponent<EventNoticePopupCloser>().EventNoticeChecker = checker;
		// The popup starts inactive, and the checker is expected to open it on the first frame.
		popup.SetActive(false);
		UILabel ticker;
		CommonBottomMenu bottom = Ticker(ui, out ticker);
		UnityHost.Frame();
		Assert.True(popup.activeSelf);
		Assert.Equal("Event 1", message.text);
		// An EveryTime notice leaves no NoticePopup record. The once-a-day one below stores
		// today's date in the same {0:d} short-date form used for notice 3.
		Assert.False(DataSerializeMgr.HasKey("NoticePopup1"));

		UICamera.Click(close);
		Assert.True(popup.activeSelf);
		Assert.Equal("Event 2", message.text);
		Assert.Equal(string.Format("{0:d}", DateTime.Now), DataSerializeMgr.GetString("NoticePopup2", ""));

		UICamera.Click(close);
		Assert.False(popup.activeSelf);
		// Once the last popup closes, the player's EventNotice flag reads false.
		Assert.False(Global.PlayerInfo.EventNotice);

		// the line notices run across the ticker, which closes once they have passed
		UnityHost.Frame();
		Assert.True(bottom.announdPanel.gameObject.activeSelf);
		// The two active line notices are joined into one ticker text with five spaces between
		// them.
		Assert.Equal("Event 5     Event 6", ticker.text);
		// 400 frames is the span this test allows for the text to run past and close the panel.
		UnityHost.Frames(400);
		Assert.False(bottom.announdPanel.gameObject.activeSelf);

		// logged out, then a new login whose answer has no line notices: no ticker
		KakaoManager.Get.Logout();
		GameServer.LineNotice = "[]";
		KakaoManager.Get.ConnectServer();
		// A fresh UI and checker stand for the new login. This checker gets no popup, and only the
		// ticker's state is checked.
		ui = Ui();
		Make("EventNoticeChecker", ui, typeof(EventNoticeChecker));
		bottom = Ticker(ui, out ticker);
		UnityHost.Frame();
		Assert.False(bottom.announdPanel.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void J07_TopMenuTabSwitchesPanel()
	{
		// Each tab's UICheckbox sends its events to this object and shares ControlGrid as radio
		// root, so checking one tab unchecks the others.
		GameObject top = Make("CommonTopMenuPrefab", null, typeof(TopMenuEvent));
		TopMenuEvent menu = top.GetComponent<TopMenuEvent>();
		GameObject grid = Make("ControlGrid", top);
		GameObject[] panels = new GameObject[5];
		string[] tabs = { "00_Ranking", "01_Hanger", "02_Store", "03_Community", "04_Formation" };
		for (int i = 0; i < 5; i++)
		{
			GameObject tab = Make(tabs[i], grid, typeof(UICheckbox), typeof(TopMenuTab));
			tab.GetComponent<UICheckbox>().radioButtonRoot = grid.transform;
			tab.GetComponent<UICheckbox>().eventReceiver = top;
			// Tab i carries panel type i+1, in the same order the panels are assigned to the menu
			// below.
			tab.GetComponent<TopMenuTab>().panelType = (TopMenuEvent.TopMenuPanelType)(i + 1);
			// Panels are separate root objects, each with a TabProbe, so their active flags and
			// wake counts are read directly.
			panels[i] = Make("Panel" + i, null, typeof(TabProbe));
		}
		menu.RankingPanel = panels[0]; menu.HangerPanel = panels[1]; menu.StorePanel = panels[2];
		menu.CommunityPanel = panels[3]; menu.FormationPanel = panels[4];
		// A HangarUIManager under the hangar panel lets the test watch its m_MainPlaneArea turn on
		// and off as the hangar tab opens and closes.
		HangarUIManager hangar = Make("HangarUIManager", panels[1], typeof(HangarUIManager)).GetComponent<HangarUIManager>();
		hangar.m_MainPlaneArea = Make("MainPlaneArea");
		// The start button has no parent and no message box. It reaches the menu only through
		// TopMenu.
		EventStartAndReady start = StartButton(null, null);
		start.TopMenu = top;
		menu.StartAndReadyButton = start;
		EventHandlerBuyItem buy = Make("BuyItemButton", null, typeof(EventHandlerBuyItem)).GetComponent<EventHandlerBuyItem>();
		buy.TopMenu = top;
		buy.Label_Star = Label<UILabel>("Label_Star", buy.gameObject);
		UnityHost.Frame();
		// the lobby opens on the ranking tab
		Assert.True(panels[0].activeSelf);
		Assert.False(panels[1].activeSelf);
		Assert.Equal(1, panels[0].GetComponent<TabProbe>().active);
		Assert.Equal(EventStartAndReady.BtnState.eReady, start.ButtonState);

		UICamera.Click(grid.transform.FindChild("03_Community").gameObject);
		Assert.True(panels[3].activeSelf);
		Assert.False(panels[0].activeSelf);
		Assert.Equal(1, panels[3].GetComponent<TabProbe>().active);
		Assert.False(hangar.m_MainPlaneArea.activeSelf);

		// Ready goes to the hangar, whose button then reads Start
		UICamera.Click(start.gameObject);
		Assert.True(panels[1].activeSelf);
		Assert.False(panels[3].activeSelf);
		Assert.Equal(1, panels[1].GetComponent<TabProbe>().active);
		Assert.True(hangar.m_MainPlaneArea.activeSelf);
		Assert.Equal("FIT_BTN_START", start.GetComponent<UISprite>().spriteName);

		// The buy-item button jumps to the store tab. Its checkbox becomes checked through the
		// shared radio root, the hangar's plane area hides, and the start button goes back to
		// Ready.
		UICamera.Click(buy.gameObject);
		Assert.True(panels[2].activeSelf);
		Assert.True(grid.transform.FindChild("02_Store").GetComponent<UICheckbox>().isChecked);
		Assert.False(grid.transform.FindChild("01_Hanger").GetComponent<UICheckbox>().isChecked);
		Assert.False(hangar.m_MainPlaneArea.activeSelf);
		Assert.Equal("FIT_BTN_READY", start.GetComponent<UISprite>().spriteName);
		NoExceptions();
	}

	[Fact]
	public void J08_BottomMenuShowsWalletRefillsTicketsAndOpensPanels()
	{
		Global.PlayerInfo.OnInit(new RES_INIT());
		// Core and Crystal are set after OnInit, so the labels must show these values.
		Global.PlayerInfo.Core = 120;
		Global.PlayerInfo.Crystal = 7;
		Global.PlayerInfo.GameTicket.Quantity = 1;
		// the refill was due two and a half intervals ago
		Global.PlayerInfo.GameTicket.NextUpdate = DateTime.Now.AddSeconds(-9000);
		GameObject ui = Ui();
		CommonBottomMenu menu = Bottom(ui);
		CommonBottomMenu.EventType[] types = { CommonBottomMenu.EventType.Event_CoreBuy, CommonBottomMenu.EventType.Event_Option, CommonBottomMenu.EventType.Event_Rank };
		GameObject[] buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = Make("Button" + i, menu.gameObject, typeof(CommonBottomEventHandler));
			buttons[i].GetComponent<CommonBottomEventHandler>().eventType = types[i];
		}
		UnityHost.Frame();
		Assert.Equal("120", menu.CoreLabel.text);
		Assert.Equal("7", menu.CrystalLabel.text);
		// one ticket for the deadline and one for each whole interval after it
		Assert.Equal(4, Global.PlayerInfo.GameTicket.Quantity);
		// Worked: with a 3600 s interval and the deadline 9000 s past, one ticket comes for the
		// deadline and one for each of the 2 whole intervals in the remaining 5400 s, so 1 + 3 =
		// 4.
		Assert.Equal("4/100", menu.StarText.GetComponent<UILabel>().text);
		// Three more frames leave the count at 4, so the refill is applied once and not again on
		// each frame.
		UnityHost.Frames(3);
		Assert.Equal(4, Global.PlayerInfo.GameTicket.Quantity);

		UICamera.Click(buttons[0]);
		Assert.True(menu.BuyStorePanel.activeSelf);
		Assert.True(menu.BuyStorePanel.transform.FindChild("CoreGrid").gameObject.activeSelf);
		Assert.False(menu.BuyStorePanel.transform.FindChild("StarGrid").gameObject.activeSelf);
		UICamera.Click(buttons[1]);
		Assert.False(menu.BuyStorePanel.activeSelf);
		Assert.True(menu.OptionPanel.activeSelf);
		UICamera.Click(buttons[2]);
		Assert.False(menu.OptionPanel.activeSelf);
		Assert.True(menu.RankPanel.activeSelf);

		// back in the lobby later: the refill stops at 5
		Application.LoadLevel("RenewalLobbyScene");
		// The same 9000 s lag would add 3 to the 4 held, making 7, but the count stops at 5 and
		// the star text turns to Text_Max.
		Global.PlayerInfo.GameTicket.NextUpdate = DateTime.Now.AddSeconds(-9000);
		menu = Bottom(Ui());
		UnityHost.Frames(2);
		Assert.Equal(5, Global.PlayerInfo.GameTicket.Quantity);
		Assert.Equal(CommonBottomStarText.StarTextType.Text_Max, menu.StarText._TextType);

		// a login 1000 s into an interval, and a relaunch 1000 s after it: the next ticket is 1600 s away
		PlayerPrefs.SetString("TimeToUpdateGameTicket", "3600");
		for (int i = 0; i < 2; i++)
		{
			// Each pass stores a last-login time 1000 s ago, as DateTime ticks, and re-inits the
			// player. After both passes, 3600 − 1000 − 1000 = 1600 s remain.
			PlayerPrefs.SetString("m_LastLoginDataForLong", DateTime.Now.AddSeconds(-1000).Ticks.ToString());
			Global.PlayerInfo.OnInit(new RES_INIT());
		}
		// The range leaves up to 10 s for the time spent between storing the logins and reading
		// DateTime.Now.
		Assert.InRange((Global.PlayerInfo.GameTicket.NextUpdate - DateTime.Now).TotalSeconds, 1590, 1600);
		NoExceptions();
	}

	[Fact]
	public void J09_MessageBoxAnswersItsCallback()
	{
		GameObject ui = Ui();
		CommonMessageBox box = MessageBox(ui);
		// The box has two layouts, MBMessageBox with buttons and EmptyMessageBox without. Shown
		// gives the text of the named layout, and null when that layout is not the one showing.
		GameObject mb = box.transform.FindChild("MBMessageBox").gameObject;
		string answers = "";
		UnityHost.Frame();

		// The first message goes through CommonMessageBox.Get and the rest through box, so Get is
		// expected to return this same box.
		CommonMessageBox.Get.SendMsg("Quit?", CommonMessageBox.MessageType.Message_OK_NO, ok => answers += ok ? "Y" : "N");
		Assert.Equal("Quit?", Shown(box, "MBMessageBox"));
		// OK_NO shows MBCancleButton and MBOkButton but hides the lone OkButton, and it leaves the
		// input field off.
		Assert.True(mb.transform.FindChild("MBCancleButton").gameObject.activeSelf);
		Assert.False(mb.transform.FindChild("OkButton").gameObject.activeSelf);
		Assert.False(box.input.gameObject.activeSelf);
		// Cancel answers false, which appends N, and closes the box.
		UICamera.Click(mb.transform.FindChild("MBCancleButton").gameObject);
		Assert.False(box.gameObject.activeSelf);

		box.SendMsg("Name?", CommonMessageBox.MessageType.Message_INPUT_OK_NO, ok => answers += box.GetInputString());
		Assert.True(box.input.gameObject.activeSelf);
		box.input.text = "Ace";
		// OK on the input box runs a callback that appends the typed text instead of Y or N. That
		// is why the expected answers are N, Ace, then Y: "NAceY".
		UICamera.Click(mb.transform.FindChild("MBOkButton").gameObject);

		// An eMessage value is looked up in QGameDataMgr's message table, so the box shows that
		// entry's Context.
		box.SendMsg(eMessage.MSG_LogOut, CommonMessageBox.MessageType.Message_OK, ok => answers += ok ? "Y" : "N");
		Assert.Equal(QGameDataMgr.Get.FindMessage((int)eMessage.MSG_LogOut).Context, Shown(box, "MBMessageBox"));
		// Message_OK uses the lone OkButton, so MBOkButton is hidden.
		Assert.False(mb.transform.FindChild("MBOkButton").gameObject.activeSelf);
		UICamera.Click(mb.transform.FindChild("OkButton").gameObject);
		Assert.Equal("NAceY", answers);

		// a box without buttons closes by itself after MaxTime
		box.SendMsg("Saved", CommonMessageBox.MessageType.Message_NON, null);
		Assert.Equal("Saved", Shown(box, "EmptyMessageBox"));
		Assert.Null(Shown(box, "MBMessageBox"));
		// After 1.5 s the box is still open and after 2.5 s in total it is closed, so MaxTime lies
		// between the two.
		UnityHost.Advance(1.5f);
		Assert.True(box.gameObject.activeSelf);
		UnityHost.Advance(1f);
		Assert.False(box.gameObject.activeSelf);

		// SysMessage starts inactive. ErrorMassage takes the id as a string, turns the object on
		// and shows that sys-message's Context.
		SysMessage sys = Make("SysMessage", ui, typeof(SysMessage)).GetComponent<SysMessage>();
		UILabel sysLabel = Label<UILabel>("LabelMsg", sys.gameObject);
		sys.gameObject.SetActive(false);
		sys.ErrorMassage("2");
		Assert.True(sys.gameObject.activeSelf);
		Assert.Equal(QGameDataMgr.Get.FindSysMessage(2).Context, sysLabel.text);
		NoExceptions();
	}

	[Fact]
	public void J10_AttendanceCardGrantsRewardOnceAndCloses()
	{
		PlayerPrefs.SetString("XinShouStep", "13");
		// the first login of the day, the card not tapped, and a second login the same day
		Global.PlayerInfo.OnInit(new RES_INIT());
		Global.PlayerInfo.OnInit(new RES_INIT());
		Application.LoadLevel("RenewalLobbyScene");
		GameObject ui = Ui();
		// The checker drives the chain that opens the attendance panel. The panel starts inactive
		// and is expected open after two frames.
		EventNoticeChecker checker = Make("EventNoticeChecker", ui, typeof(EventNoticeChecker)).GetComponent<EventNoticeChecker>();
		GameObject panel = Make("AttendancePanel", ui, typeof(AttendancePanel));
		CardAnimation card = Make("Card", panel, typeof(CardAnimation)).GetComponent<CardAnimation>();
		CardPanel face = Make("CardPanel", card.gameObject, typeof(CardPanel)).GetComponent<CardPanel>();
		card.CardPanelObj = face.gameObject;
		face.BackgroundSprite = Label<UISprite>("Back", face.gameObject);
		face.ItemSprite = Label<UISprite>("Item", face.gameObject);
		face.NameLabel = Label<UILabel>("Name", face.gameObject);
		face.ScriptLabel = Label<UILabel>("Script", face.gameObject);
		card.EffectShadowObj = Make("Shadow", card.gameObject);
		card.EffectCardAniObj = Make("CardAni", card.gameObject);
		// this card has no flare effect (RotationFunc allows none)
		GameObject button = Make("CardButton", panel, typeof(BoxCollider), typeof(UISprite), typeof(UIButton), typeof(CardButton));
		card.Button = button.GetComponent<CardButton>();
		panel.GetComponent<AttendancePanel>().Card = card;
		panel.SetActive(false);
		UnityHost.Frames(2);
		Assert.True(panel.activeSelf);
		Assert.Equal("ATTENDEVENT_BLUECARD_BACK", face.BackgroundSprite.spriteName);
		Assert.Equal("COM_BTN_POP_CARD", button.GetComponent<UISprite>().spriteName);

		// The expected reward is the gift box for the current check-in count. Core and the
		// ItemScoreBonus pref are read before the tap so the gains can be compared.
		QDataGiftBox gift = QGameDataMgr.Get.FindGiftBox(Global.PlayerInfo.CheckInCount);
		int core = Global.PlayerInfo.Core, bonus = int.Parse(PlayerPrefs.GetString("ItemScoreBonus"));
		UICamera.Click(button);
		// A second tap straight away returns false, and the totals below show the reward was
		// granted once.
		Assert.False(UICamera.Click(button));
		Assert.Equal(core + gift.Core, Global.PlayerInfo.Core);
		Assert.Equal(bonus + gift.ItemScoreBonus, int.Parse(PlayerPrefs.GetString("ItemScoreBonus")));
		Assert.False(Global.PlayerInfo.CheckInReward);
		Assert.Equal(gift.GiftName, face.NameLabel.text);
		// the card moves, turns over to the gift and offers to close
		UnityHost.Advance(2f);
		Assert.True(face.NameLabel.enabled);
		Assert.Equal("COM_BTN_POP_COMFIRM", button.GetComponent<UISprite>().spriteName);
		UICamera.Click(button);
		Assert.False(panel.activeSelf);

		// after the last-week panel the chain comes back, and the card does not open again
		checker.OnLastweekClose();
		Assert.False(panel.activeSelf);
		Assert.Equal(core + gift.Core, Global.PlayerInfo.Core);
		// nor at a later login the same day; the next day's check-in is due again
		Global.PlayerInfo.OnInit(new RES_INIT());
		Assert.False(Global.PlayerInfo.CheckInReward);
		// LastCheckIn is stored as ticks. Moving it to yesterday makes the next OnInit treat the
		// day as new and raise CheckInReward again.
		PlayerPrefs.SetString("LastCheckIn", DateTime.Today.AddDays(-1).Ticks.ToString());
		Global.PlayerInfo.OnInit(new RES_INIT());
		Assert.True(Global.PlayerInfo.CheckInReward);
		NoExceptions();
	}

	[Fact]
	public void J11_StartSpendsTicketAndLoadsMainGame()
	{
		Global.PlayerInfo.OnInit(new RES_INIT());
		// Two magnetic shield items are stored. Starting uses one, which leaves "1", and turns
		// MagneticRange on for the run.
		PlayerPrefs.SetString("ItemMagneticShield", "2");
		GameObject ui = Ui();
		GameObject loading = Make("UILoadingView", ui, typeof(BoxCollider), typeof(UILoadingView));
		loading.GetComponent<UILoadingView>().LoadingLabel = Label<UILabel>("LoadingLabel", loading);
		loading.GetComponent<UILoadingView>().TipMessageLabel = Label<UILabel>("TipLabel", loading);
		EventStartAndReady start = StartButton(ui, MessageBox(ui));
		UnityHost.Frame();
		int tickets = Global.PlayerInfo.GameTicket.Quantity;
		// Before the click, the button's star label shows the ticket count.
		Assert.Equal(tickets.ToString(), start.Label_Star.text);

		UICamera.Click(start.gameObject);
		Assert.Equal(tickets - 1, Global.PlayerInfo.GameTicket.Quantity);
		Assert.Equal("1", PlayerPrefs.GetString("ItemMagneticShield"));
		Assert.True(Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.MagneticRange));
		Assert.True(loading.GetComponent<BoxCollider>().enabled);
		Assert.True(loading.GetComponent<UILoadingView>().TipMessageLabel.gameObject.activeSelf);
		// The scene change comes one frame after the click, not inside it.
		UnityHost.Frame();
		Assert.Equal("MainGameScene", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void StartIsRefusedWithoutTicketOrWithLockedShip()
	{
		Global.PlayerInfo.OnInit(new RES_INIT());
		GameObject ui = Ui();
		CommonMessageBox box = MessageBox(ui);
		EventStartAndReady start = StartButton(ui, box);
		CommonBottomMenu menu = Bottom(ui);
		ItemShopPanel shop = menu.BuyStorePanel.GetComponent<ItemShopPanel>();
		UnityHost.Frame();

		// no ticket: message 14 asks to buy, and OK opens the star shop
		Global.PlayerInfo.GameTicket.Quantity = 0;
		UICamera.Click(start.gameObject);
		Assert.Equal(QGameDataMgr.Get.FindMessage(14).Context, Shown(box, "MBMessageBox"));
		// TapOk confirms the box. The OK answer opens the store on the StarBuy tab and points the
		// buy button at StarGrid.
		TapOk(box);
		Assert.False(box.gameObject.activeSelf);
		Assert.True(menu.BuyStorePanel.activeSelf);
		Assert.True(shop.myTabStore.transform.FindChild("StarBuy").GetComponent<UICheckbox>().isChecked);
		Assert.Same(shop.StarGrid, shop.BuyButton.GetComponent<ItemShopBuyBtn>().ParentGrid);

		// a locked ship: message 42, and the ticket is kept
		Global.PlayerInfo.GameTicket.Quantity = 3;
		Global.PlayerInfo.CurrentMainShip.IsLocked = true;
		UICamera.Click(start.gameObject);
		// This refusal uses the button-less EmptyMessageBox, and no ticket is taken.
		Assert.Equal(QGameDataMgr.Get.FindMessage(42).Context, Shown(box, "EmptyMessageBox"));
		Assert.Equal(3, Global.PlayerInfo.GameTicket.Quantity);
		// A frame passes to confirm that no delayed scene load follows the refusal.
		UnityHost.Frame();
		Assert.NotEqual("MainGameScene", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void J12_SettingsSaveSwitchesAndLogOut()
	{
		// One app friend is registered before sign-in. The drop case at the end checks that a
		// later sign-in lists it only once.
		KakaoSignIn.AppFriends.Add("k2|Lee|u2|false");
		SignIn("k1");
		AudioClip clip = new AudioClip();
		// Playing a clip first gives the BGM box something to stop: one AudioSource exists after
		// the frame.
		QBgmMgr.Get.Play(clip);
		GameObject ui = Ui();
		SetupPanel setup = Make("SetupPanel", ui, typeof(SetupPanel)).GetComponent<SetupPanel>();
		setup.m_MessageBox = MessageBox(ui);
		foreach (string n in new[] { "Label _AppIdValue", "Label_EmailValue", "Label_VersionValue" })
			Label<UILabel>(n, setup.gameObject);
		foreach (string n in new[] { "Sound_Bgm_checkbox", "Sound_Effect_checkbox", "Speed_checkbox0", "Speed_checkbox1", "Speed_checkbox2" })
		{
			UICheckbox cb = Make(n, setup.gameObject, typeof(UICheckbox)).GetComponent<UICheckbox>();
			cb.eventReceiver = setup.gameObject;
			// Only the speed boxes share the panel as radio root, so picking one speed clears the
			// other two while the sound boxes toggle on their own.
			if (n.StartsWith("Speed")) cb.radioButtonRoot = setup.transform;
		}
		setup.m_chkBGM = setup.transform.FindChild("Sound_Bgm_checkbox").GetComponent<UICheckbox>();
		setup.m_chkSound = setup.transform.FindChild("Sound_Effect_checkbox").GetComponent<UICheckbox>();
		foreach (string n in new[] { "Close_Button", "Logout_Button" })
			Make(n, setup.gameObject, typeof(ButtonClickEventHelper));
		UnityHost.Frame();
		Assert.True(setup.m_chkBGM.isChecked);
		Assert.Equal(1, UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)).Length);

		// the BGM box stops the music; the effect box silences effects; a speed box sets the speed
		UICamera.Click(setup.m_chkBGM.gameObject);
		UICamera.Click(setup.m_chkSound.gameObject);
		UICamera.Click(setup.transform.FindChild("Speed_checkbox2").gameObject);
		UnityHost.Frame();
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)));
		Assert.False(QSoundMgr.Get.IsEnable());
		UICamera.Click(setup.transform.FindChild("Close_Button").gameObject);
		Assert.False(setup.gameObject.activeSelf);
		// These reads use defaults opposite to the expected values, so each key must have been
		// written: SoundBGM and SoundEffect false, and Speed 3 for the third speed box.
		Assert.False(DataSerializeMgr.GetBool("SoundBGM", true));
		Assert.False(DataSerializeMgr.GetBool("SoundEffect", true));
		Assert.Equal(3, DataSerializeMgr.GetInt("Speed", 1));

		// log out: asked first, then the player is reset and the login scene loads
		NGUITools.SetActive(setup.gameObject, true);
		UICamera.Click(setup.transform.FindChild("Logout_Button").gameObject);
		Assert.Equal(QGameDataMgr.Get.FindMessage((int)eMessage.MSG_LogOut).Context, Shown(setup.m_MessageBox, "MBMessageBox"));
		TapOk(setup.m_MessageBox);
		Assert.Equal("LoginScene", Application.loadedLevelName);
		// After logout the player is reset, which leaves the inventory's main ship list empty.
		Assert.Empty(Global.PlayerInfo.Inventory.MainShipList);

		// drop, signed in again: asked first, then the save, the Kakao link and the player go; the next sign-in lists each friend once
		SignIn("k1");
		GameObject lobby = Ui();
		SetupPanel drop = Make("SetupPanel", lobby, typeof(SetupPanel)).GetComponent<SetupPanel>();
		drop.m_MessageBox = MessageBox(lobby);
		// The drop button is built and clicked in one step, and it asks with the MSG_GameQuit
		// text.
		UICamera.Click(Make("Drop_Button", drop.gameObject, typeof(ButtonClickEventHelper)));
		Assert.Equal(QGameDataMgr.Get.FindMessage((int)eMessage.MSG_GameQuit).Context, Shown(drop.m_MessageBox, "MBMessageBox"));
		TapOk(drop.m_MessageBox);
		Assert.Equal("LoginScene", Application.loadedLevelName);
		// Speed was stored earlier in this test, so its absence shows the saved PlayerPrefs were
		// wiped by the drop.
		Assert.False(PlayerPrefs.HasKey("Speed"));
		SignIn("k1");
		Assert.Single(Global.PlayerInfo.FriendInfo.FriendDataList);
		NoExceptions();
	}

	[Fact]
	public void J13_MusicFadesAndStopsAndEffectsPlay()
	{
		AudioClip lobby = new AudioClip(), game = new AudioClip();
		GameObject holder = UnityHost.CreatePrefab("Main Camera");
		// QBgm is added to a Main Camera prefab and a copy is made. One frame later its clip plays
		// looped, starting near zero volume.
		holder.AddComponent<QBgm>().m_audioClip = lobby;
		UnityEngine.Object.Instantiate(holder);
		UnityHost.Frame();
		AudioSource music = (AudioSource)UnityEngine.Object.FindObjectOfType(typeof(AudioSource));
		Assert.Same(lobby, music.clip);
		Assert.True(music.isPlaying && music.loop);
		Assert.True(music.volume < 0.1f);
		// The fade-in finishes within 1.1 s, leaving the volume at full.
		UnityHost.Advance(1.1f);
		Assert.Equal(1f, music.volume);

		// the next BGM fades in while the last one fades out
		QBgmMgr.Get.Play(game);
		UnityHost.Advance(0.5f);
		// Halfway through the cross-fade, the old source's volume is between 0.3 and 0.7.
		Assert.InRange(music.volume, 0.3f, 0.7f);
		UnityHost.Advance(0.6f);
		// Unity's overloaded == makes a destroyed AudioSource compare equal to null, so this
		// checks that the old source was destroyed after fading out.
		Assert.True(music == null);
		music = (AudioSource)UnityEngine.Object.FindObjectOfType(typeof(AudioSource));
		Assert.Same(game, music.clip);

		// the switch stops it and, back on, plays the last BGM again
		SetupDataInfo.Get.SetBGM(false);
		UnityHost.Frame();
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(AudioSource)));
		SetupDataInfo.Get.SetBGM(true);
		Assert.Same(game, ((AudioSource)UnityEngine.Object.FindObjectOfType(typeof(AudioSource))).clip);

		GameObject shot = UnityHost.CreatePrefab("Shot");
		// The clip is 0.5 s long and the effect is not looped, so its object is expected gone when
		// checked at 0.6 s.
		shot.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
		UnityHost.RegisterPrefab("Sound/Shot", shot);
		AudioSource effect = QSoundMgr.Get.Play("Sound/Shot").GetComponent<AudioSource>();
		Assert.True(effect.isPlaying && !effect.loop);
		UnityHost.Advance(0.6f);
		Assert.True(effect == null);
		SetupDataInfo.Get.SetSoundEffect(false);
		// With effects off, Play returns null instead of an object.
		Assert.Null(QSoundMgr.Get.Play("Sound/Shot"));
		NoExceptions();
	}

	[Fact]
	public void J14_BackKeyOpensExitPanelAndCloseResumes()
	{
		Application.LoadLevel("RenewalLobbyScene");
		GameObject ui = Ui();
		GameObject prefab = UnityHost.CreatePrefab("ExitPanel");
		prefab.AddComponent<ExitPanel>();
		foreach (string n in new[] { "Close_Button", "Exit_Button" })
			Make(n, prefab, typeof(ButtonClickEventHelper));
		// Exit is expected to load its panel from Exit/ExitPanel, so the prefab is registered
		// under that path before the Exit object is made.
		UnityHost.RegisterPrefab("Exit/ExitPanel", prefab);
		Make("Exit", null, typeof(Exit));
		UnityHost.Frame();

		UnityHost.KeyUp(KeyCode.Escape);
		UnityHost.Frames(2);
		// The panel is expected as a child named exit under the UI, and while it is open
		// Time.timeScale is 0.
		Transform exit = ui.transform.FindChild("exit");
		Assert.NotNull(exit);
		Assert.Equal(0f, Time.timeScale);
		UICamera.Click(exit.FindChild("Close_Button").gameObject);
		UnityHost.Frame();
		Assert.Equal(1f, Time.timeScale);
		// Close restores timeScale 1 and removes the panel, so the lookup now returns null.
		Assert.Null(ui.transform.FindChild("exit"));

		// the lobby's own exit button opens the scene's panel, which pauses each time it opens
		GameObject panel = Make("ExitPanel", ui, typeof(ExitPanel));
		Make("Close_Button", panel, typeof(ButtonClickEventHelper));
		Make("Exit_Button", panel, typeof(ButtonClickEventHelper));
		panel.SetActive(false);
		GameObject button = Make("ExitButton", ui, typeof(Exitgame));
		// Exitgame keeps its panel in a non-public instance field, so it is set by reflection.
		typeof(Exitgame).GetField("exitPanel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(button.GetComponent<Exitgame>(), panel);
		// Two rounds check that the pause happens every time the panel opens, not only the first
		// time.
		for (int i = 0; i < 2; i++)
		{
			UICamera.Click(button);
			UnityHost.Frame();
			Assert.Equal(0f, Time.timeScale);
			UICamera.Click(panel.transform.FindChild("Close_Button").gameObject);
			Assert.False(panel.activeSelf);
			Assert.Equal(1f, Time.timeScale);
		}
		UICamera.Click(button);
		UICamera.Click(panel.transform.FindChild("Exit_Button").gameObject);
		// Exit_Button asks the application to quit, which the host records in QuitRequested.
		Assert.True(UnityHost.QuitRequested);
		NoExceptions();
	}
}
