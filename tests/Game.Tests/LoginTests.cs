/*
 * Drives the login screens by hand-built scene objects, taps and frames, then checks which scene
 * loads and what lands in Global.PlayerInfo, Global.AccountInfo, PlayerPrefs and DataSerializeMgr.
 * Each test builds only the objects its handlers read, wiring popups and panels into fields the
 * way a scene would. Sign-in and game-server answers are set beforehand through static fields of
 * KakaoSignIn and GameServer, and UnityHost.Frame or Advance lets the handlers' start-up code and
 * timed steps run. The covered paths are the terms panel, the PC and Kakao logins, guest plays,
 * the maintenance and version popups, and the web pages. Each test ends with NoExceptions.
 */
using System;
using UnityEngine;
using Xunit;

public class LoginTests : TestBase
{
	/// <summary>
	/// Fails the test at once when UICamera.Click returns false, so later assertions never run
	/// against a screen the tap did not reach.
	/// </summary>
	static void Tap(GameObject parent, string child)
	{
		Assert.True(UICamera.Click(Global.UtilFunction.GetChild(parent, child)));
	}

	// The login scene's own script on Android, which signs in through Kakao when it starts.
	static void AndroidLogin(GameObject cam)
	{
		// The platform decides the path: on Android the handler signs in by itself, while J02 and
		// J23 leave it unset and type an id instead.
		Application.platform = RuntimePlatform.Android;
		// Fields split on "|", and J03 shows how they are read: "k1" becomes UserID and "Kim"
		// becomes UserName.
		KakaoSignIn.User = "k1|Kim|http://img/k1";
		// Access token first, then refresh token: J03 finds "acc" in PlayerInfo.KakaoToken and
		// "ref" in the refresh token.
		KakaoSignIn.Tokens = "acc|ref";
		// Unlike the PC tests, the Input object gets no UILabel child, because no id is typed on
		// this path.
		Make("LoginBtn", cam, typeof(UIButton), typeof(LoginSendEventHandler)).GetComponent<LoginSendEventHandler>().InputObj = Make("Input", cam);
	}

	[Fact]
	public void J01_TermsTickedBothClosesAndConnects()
	{
		GameObject cam = Make("UICamera", null, typeof(UICamera));
		CommonMessageBox box = MessageBox(cam);
		// The label is given the message asset, and once a frame has run the check below expects
		// the label to show exactly that asset's text.
		TermsAndConditionsLabel text = Make("Text", cam, typeof(UILabel), typeof(TermsAndConditionsLabel)).GetComponent<TermsAndConditionsLabel>();
		text.textAsset = (TextAsset)Resources.Load("Data/Message", typeof(TextAsset));
		GameObject panel = Make("TermsAndConditionsPanel", cam);
		panel.AddComponent<TermsAndConditionsPanel>();
		// Both checkboxes and the close button send their events to the panel itself, which needs
		// both ticks before it closes.
		for (int i = 0; i < 2; i++)
			Button("Checkbox" + i, panel, panel, "OnEventCheck", typeof(UICheckbox));
		Button("CloseBtn", panel, panel, "OnEventClose");
		// Hidden at the start, so the activeSelf check below proves that the login flow opened it.
		panel.SetActive(false);
		// a new user: once the Kakao friend list has arrived, the terms open
		AndroidLogin(cam);
		// One frame runs the handler's start-up sign-in and friend-list callback, which opens the
		// terms for a user who has not agreed yet.
		UnityHost.Frame();
		Assert.Equal(text.textAsset.text, text.GetComponent<UILabel>().text);
		Assert.True(panel.activeSelf);
		// Closing without agreeing shows message 36, and its Ok only asks the app to quit.
		Tap(panel, "CloseBtn");
		Assert.Equal(QGameDataMgr.Get.FindMessage(36).Context, Shown(box));
		Tap(box.gameObject, "MBOkButton");
		Assert.True(UnityHost.QuitRequested);

		// The test goes on with the same panel after the quit request: one tick leaves it open,
		// and the second tick closes it.
		Tap(panel, "Checkbox0");
		Assert.True(panel.activeSelf);
		Tap(panel, "Checkbox1");
		Assert.False(panel.activeSelf);
		// Agreeing stores the flag, connects (the access token is filled) and loads the lobby.
		Assert.True(DataSerializeMgr.GetBool("TermsAndConditions", false));
		Assert.False(string.IsNullOrEmpty(Global.AccountInfo.AccessToken));
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void J02_PcLoginLoadsSaveAndLobby()
	{
		// A saved id is shown in the input label after the first frame, as the assertion below
		// expects "10003".
		DataSerializeMgr.SetString("LocalUserID", "10003");
		// Core is read from PlayerPrefs on login, and the check at the end expects 77.
		PlayerPrefs.SetString("Core", "77");
		GameObject cam = Make("UICamera", null, typeof(UICamera));
		GameObject btn = Make("LoginBtn", cam, typeof(UIButton));
		LoginSendEventHandler login = btn.AddComponent<LoginSendEventHandler>();
		login.InputObj = Make("Input", cam);
		UILabel id = Label<UILabel>("UILabel", login.InputObj);
		login.infoMsg = Label<UILabel>("Info", cam);
		UnityHost.Frame();
		Assert.Equal("10003", id.text);

		// The typed id wins over the prefilled one: after login "10002" is the value found under
		// LocalUserID.
		id.text = "10002";
		UICamera.Click(btn);
		// The click first adds a "loading" child under the camera and a PanelAlphaHelper. After
		// 0.3 seconds the lobby has loaded and the helper is gone.
		Assert.NotNull(cam.transform.FindChild("loading"));
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<PanelAlphaHelper>());
		UnityHost.Advance(0.3f);
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		Assert.Null(UnityEngine.Object.FindObjectOfType<PanelAlphaHelper>());
		Assert.Equal("10002", PlayerPrefs.GetString("LocalUserID"));
		Assert.Equal("Bob", Global.PlayerInfo.UserName);
		// The friend table holds five users (J23 lists them), so Bob has four friends.
		Assert.Equal(4, Global.PlayerInfo.FriendInfo.FriendDataList.Count);
		Assert.Equal(77, Global.PlayerInfo.Core);
		NoExceptions();
	}

	[Fact]
	public void J03_KakaoLoginFillsFriendAndInviteLists()
	{
		// Friends is the whole friend list and AppFriends the part who use the app. k2 is in both
		// and ends in FriendDataList, while k3 is only in Friends and ends in
		// InviteFriendDataList.
		KakaoSignIn.Reset();
		KakaoSignIn.Friends.Add("k2|Lee|u2|false");
		KakaoSignIn.Friends.Add("k3|Park|u3|false");
		KakaoSignIn.AppFriends.Add("k2|Lee|u2|false");
		// Terms already agreed, so no panel opens and a single frame reaches the lobby.
		DataSerializeMgr.SetBool("TermsAndConditions", true);
		AndroidLogin(Make("UICamera", null, typeof(UICamera)));
		UnityHost.Frame();
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		PlayerInfo p = Global.PlayerInfo;
		Assert.Equal("k1", p.UserID);
		Assert.Equal("Kim", p.UserName);
		Assert.Equal("acc", p.KakaoToken);
		Assert.Equal("ref", KakaoManager.Get.m_KakaoUserInfo.refreshToken);
		Assert.Equal("k1", PlayerPrefs.GetString("LocalUserID"));
		// The user string carries a photo address, so the photo is marked for download.
		Assert.True(p.DownloadPhoto);
		Assert.Equal("k2", Assert.Single(p.FriendInfo.FriendDataList).FriendID);
		Assert.Equal("Park", Assert.Single(p.FriendInfo.InviteFriendDataList).szName);
		NoExceptions();
	}

	// After a sign-in and a logout, and after logins the server's answer stopped; stored from an earlier day at the limit: today counts afresh, five plays, the sixth refused.
	[Fact]
	public void J04_GuestLoginCountsPlaysPerDay()
	{
		// Signing in and logging out leaves no account, so the guest button is the way in.
		SignIn("k1");
		KakaoManager.Get.Logout();
		// Yesterday's record is at the limit of five. Because its date is before today, the count
		// starts from zero again.
		DataSerializeMgr.SetString("GuestGameData", "{\"lastPlayed\":\"" + DateTime.Today.AddDays(-1).ToString("s") + "\",\"countPlayed\":5}");
		// Every scene load gets a GameController, which the guest game needs once its scene opens.
		UnityHost.OnSceneLoad = name => Make("GameController", null, typeof(GameController));
		CommonMessageBox box = null;
		// Six taps: the first five are allowed, and the sixth must be refused.
		for (int i = 1; i <= 6; i++)
		{
			GameObject cam = Make("UICamera", null, typeof(UICamera));
			box = MessageBox(cam);
			GameObject btn = Make("GuestBtn", cam);
			btn.AddComponent<GuestLoginEventHandler>().sysMsg = box;
			if (i <= 3)
			{
				// the first three taps follow a login the server's answer stopped: maintenance, the server version, the newer client's Ok
				QUseNetworkHelper net = Make("QUseNetworkHelper", null, typeof(QUseNetworkHelper)).GetComponent<QUseNetworkHelper>();
				GameObject[] stops = { Popup("ServerCheck", cam, typeof(ServerCheckNotice), typeof(ServerCheckPopupCloser)),
					Popup("ServerVersion", cam, typeof(ServerVersionUpdatePopup), typeof(ServerVersionUpdatePopupCloser)),
					Popup("ClientVersion", cam, typeof(ClientVersionUpdatePopup), typeof(ClientVersionUpdatePopupOk)) };
				net.m_ServerCheckNotice = stops[0].GetComponent<ServerCheckNotice>();
				net.m_ServerVersionPopup = stops[1].GetComponent<ServerVersionUpdatePopup>();
				net.m_ClientVersionPopup = stops[2].GetComponent<ClientVersionUpdatePopup>();
				// Only one server answer is set in each of the first three rounds: i=1 gives
				// maintenance, i=2 the server version, and i=3 an older client.
				GameServer.MaintenanceMessage = i == 1 ? "maintenance at noon" : "";
				GameServer.ServerVersionMessage = i == 2 ? "update the server" : "";
				GameServer.ClientVersion = i == 3 ? "1.0.10" : "";
				KakaoManager.Get.ConnectServer();
				// Closes the popup that this round's answer opened, by indexing both the popup and
				// its button with i-1.
				Tap(stops[i - 1], new[] { "ServerCheckPopupCloser", "ServerVersionUpdatePopupCloser", "ClientVersionUpdatePopupOk" }[i - 1]);
			}
			UICamera.Click(btn);
			// Each allowed play loads one more scene. The expected index therefore runs i=1 → 3 up
			// to i=5 → 7, and stays 7 at i=6 because the refused tap loads nothing.
			Assert.Equal(Math.Min(i, 5) + 2, Application.loadedLevel);
			// each guest game starts from a new score
			Assert.Equal(i <= 5 ? 0 : 100, Global.PlayerInfo.GameInfo.CurrentScore);
			// Setting 100 after each round shows whether the next game reset it: rounds 1 to 5
			// find 0, but round 6 starts no game and still finds 100.
			Global.PlayerInfo.GameInfo.CurrentScore = 100;
		}
		Assert.Equal("MainGameScene", Application.loadedLevelName);
		// The refusal shows the message box, whose text contains the limit 5.
		Assert.True(box.gameObject.activeSelf);
		Assert.Contains("5", Shown(box));
		Assert.Equal(1, Global.PlayerInfo.GameInfo.CurrentMainShip.Idx);
		NoExceptions();
	}

	/// <summary>
	/// Builds a hidden popup with title and message labels and one child per button type, named
	/// after that type so Tap can find it by type name.
	/// </summary>
	static GameObject Popup(string name, GameObject parent, Type popup, params Type[] buttons)
	{
		GameObject go = Make(name, parent);
		Label<UILabel>("LabelTitle", go);
		Label<UILabel>("LabelMessage", go);
		foreach (Type b in buttons)
			Make(b.Name, go, b);
		// The popup component is added after its children exist, so they are already in place when
		// it initializes.
		go.AddComponent(popup);
		// Starts hidden, so a true activeSelf later means the network helper opened it.
		go.SetActive(false);
		return go;
	}

	static string Text(GameObject popup, string label)
	{
		// FindChild returns null for a missing name, which throws here instead of returning text.
		return popup.transform.FindChild(label).GetComponent<UILabel>().text;
	}

	[Fact]
	public void J05_VersionAndMaintenancePopups()
	{
		// Both version popups must show this UI text as their title.
		string title = QGameDataMgr.Get.FindUIText(eUIText.MSG_NoticeText2).Context;
		GameObject cam = Make("UICamera", null, typeof(UICamera));
		CommonMessageBox box = MessageBox(cam);
		GameObject check = Popup("ServerCheck", cam, typeof(ServerCheckNotice), typeof(ServerCheckPopupCloser));
		GameObject server = Popup("ServerVersion", cam, typeof(ServerVersionUpdatePopup), typeof(ServerVersionUpdatePopupCloser));
		// Only the client popup has a Cancel, because of the two choices only Cancel goes on with
		// the login.
		GameObject client = Popup("ClientVersion", cam, typeof(ClientVersionUpdatePopup), typeof(ClientVersionUpdatePopupOk), typeof(ClientVersionUpdatePopupCancel));
		QUseNetworkHelper net = Make("QUseNetworkHelper", null, typeof(QUseNetworkHelper)).GetComponent<QUseNetworkHelper>();
		net.m_ServerCheckNotice = check.GetComponent<ServerCheckNotice>();
		net.m_ServerVersionPopup = server.GetComponent<ServerVersionUpdatePopup>();
		net.m_ClientVersionPopup = client.GetComponent<ClientVersionUpdatePopup>();

		// each answer of the game server stops the login at its popup
		GameServer.MaintenanceMessage = "maintenance at noon";
		// Maintenance alone: the check notice opens, and its closer hides it again.
		KakaoManager.Get.ConnectServer();
		Assert.True(check.activeSelf);
		Tap(check, "ServerCheckPopupCloser");
		Assert.False(check.activeSelf);

		GameServer.MaintenanceMessage = "";
		// Message cleared first, because a maintenance message would stop the login before the
		// version check.
		GameServer.ServerVersionMessage = "update the server";
		KakaoManager.Get.ConnectServer();
		Assert.True(server.activeSelf);
		Assert.Equal(title, Text(server, "LabelTitle"));
		Assert.Equal("update the server", Text(server, "LabelMessage"));
		Tap(server, "ServerVersionUpdatePopupCloser");
		Assert.False(server.activeSelf);

		// an older client: Ok only hides the update popup, Cancel goes on with the notices one after another
		GameServer.ServerVersionMessage = "";
		GameServer.ClientVersion = "1.0.10";
		// Two notices as a JSON array. After Cancel they come one per message box, each shown only
		// after the previous Ok.
		GameServer.NormalNotice = "[{\"Message\":\"first\"},{\"Message\":\"second\"}]";
		KakaoManager.Get.ConnectServer();
		Assert.True(client.activeSelf);
		Assert.Equal(title, Text(client, "LabelTitle"));
		Tap(client, "ClientVersionUpdatePopupOk");
		Assert.False(client.activeSelf);
		// Ok only hid the popup: no scene has loaded.
		Assert.Equal("", Application.loadedLevelName);

		// A second connect with the same older version reopens the popup, this time for Cancel.
		KakaoManager.Get.ConnectServer();
		Tap(client, "ClientVersionUpdatePopupCancel");
		Assert.False(client.activeSelf);
		Assert.Equal("first", Shown(box));
		Tap(box.gameObject, "OkButton");
		Assert.Equal("second", Shown(box));
		Tap(box.gameObject, "OkButton");
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void J16_WebPagesOpenBuiltUrls()
	{
		SignIn("u1");
		// The sign-in fills a 32-character WMAuth, which the portal link below carries.
		Assert.Equal(32, Global.AccountInfo.WMAuth.Length);
		GameObject cam = Make("UICamera", null, typeof(UICamera), typeof(Camera));
		cam.tag = "UICamera";
		GameObject browser = Make("CouponWebBrowser", cam, typeof(CouponBrowser));
		browser.SetActive(false);
		Make("CouponBtn", cam, typeof(CouponBtn));
		Make("CouponClose", browser, typeof(CouponBrowserCloseBtn));
		GameObject web = Make("WebCyronex", cam);
		// The two corners sit symmetric about the web object's centre, which is why the left and
		// right margins checked below are equal and positive.
		Make("WebLeftTop", web).transform.localPosition = new Vector3(-0.5f, 0.5f, 0);
		Make("WebRightBottom", web).transform.localPosition = new Vector3(0.5f, -0.5f, 0);
		web.AddComponent<WebCyronex>();
		GameObject popup = Make("CyronexNoticePopup", cam, typeof(CyronexNoticePopup));
		popup.GetComponent<CyronexNoticePopup>().WebCyronexObject = web;
		Make("Closer", popup, typeof(CyronexNoticePopupCloser)).GetComponent<CyronexNoticePopupCloser>().WebCyronexObject = web;
		popup.SetActive(false);
		Make("CyronexBtn", cam, typeof(EventHandlerCyronex)).GetComponent<EventHandlerCyronex>().m_cyronexPanel = popup;
		UnityHost.Frame();

		Tap(cam, "CouponBtn");
		Assert.True(browser.activeSelf);
		// The coupon page opens in WebMediator as the browser object shows.
		Assert.Equal("https://m.coupon.example:8088/m/coupon/airhunter/form?key=dG9r", WebMediator.Url);
		Assert.True(WebMediator.IsVisible());
		UnityHost.Frame();
		Tap(browser, "CouponClose");
		Assert.False(browser.activeSelf);
		Assert.False(WebMediator.IsVisible());
		// Closing hides the page and points it at about:blank.
		Assert.Equal("about:blank", WebMediator.Url);

		Tap(cam, "CyronexBtn");
		Assert.True(popup.activeSelf);
		// The portal link is built from WMAuth, the user id in userNo, appID and nick, and the
		// device address from GetMacAddress.
		Assert.Equal("https://m.gameportal.example/?gameCode=G001&requestType=1&authToken=" + Global.AccountInfo.WMAuth + "&userNo=u1&appID=u1&deviceID="
			+ AOSSubSystemManager.Get.GetMacAddress() + "&osID=20&platformCode=7&nick=u1", WebMediator.Url);
		Assert.True(WebMediator.IsVisible());
		Assert.True(WebMediator.Left > 0 && WebMediator.Left == WebMediator.Right);
		Tap(popup, "Closer");
		Assert.False(popup.activeSelf);
		Assert.False(WebMediator.IsVisible());
		Assert.Equal("about:blank", WebMediator.Url);

		// A WebNotification opens its OpenUrl on the next frame, with its top at half the screen
		// height plus 12.
		WebNotification notice = Make("WebNotification", null, typeof(WebNotification)).GetComponent<WebNotification>();
		notice.OpenUrl = "http://notice.example/";
		UnityHost.Frame();
		Assert.Equal("http://notice.example/", WebMediator.Url);
		Assert.Equal(Screen.height / 2 + 12, WebMediator.Top);
		Assert.True(WebMediator.IsVisible());
		NoExceptions();
	}
}
