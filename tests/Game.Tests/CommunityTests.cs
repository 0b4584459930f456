/*
 * Runs the community screen and the friendship, party and boast flow end to end on the stub host:
 * scenes are built by hand with Make and prefabs, taps go through UICamera.Click, frames are
 * stepped, and player, party and message state is checked. The first test fills the message list
 * with three gifts and three party invites, then checks the listing, single and bulk gift claims,
 * refusing and accepting invites and the invite confirmation; the second sets up a party answer
 * and a rank change, then follows the boast from its button to the sent message.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CommunityTests : TestBase
{
	/// <summary>
	/// A clickable child carrying a BoxCollider and a CommunityEventHandler whose eventState
	/// decides what a click on it does.
	/// </summary>
	static CommunityEventHandler Button(string name, GameObject parent, CommunityEventState state)
	{
		CommunityEventHandler h = Make(name, parent, typeof(BoxCollider)).AddComponent<CommunityEventHandler>();
		h.eventState = state;
		return h;
	}

	/// <summary>
	/// MsgType takes the flag's int value.
	/// </summary>
	static MsgData Msg(string id, Gift_Message_Flag type)
	{
		MsgData m = new MsgData();
		m.MsgID = id; m.MsgType = (int)type;
		return m;
	}

	[Fact]
	public void J28_MessagesGiftsAndPartyInvites()
	{
		PlayerInfo player = Global.PlayerInfo;
		player.OnInit(new RES_INIT());
		player.UserID = "10001";
		// SendFriendInfo on the dummy Kakao manager runs before GetFriendData("10002") is read
		// below; the invite confirmation at the end names that friend Bob.
		Make("Kakao", null, typeof(QKakaoDummyMgr)).GetComponent<QKakaoDummyMgr>().SendFriendInfo();
		player.MsgList.AddRange(new[] { Msg("g1", Gift_Message_Flag.Gift), Msg("g2", Gift_Message_Flag.Gift), Msg("g3", Gift_Message_Flag.Gift),
			Msg("G100", Gift_Message_Flag.Party_invite), Msg("G200", Gift_Message_Flag.Party_invite), Msg("G300", Gift_Message_Flag.Party_invite) });
		CommonMessageBox box = MessageBox(Make("UI", null, typeof(UICamera)));
		// the panel's root takes a row's tap (OnRecvClickEvent), its GiftGrid lists the messages (OnAwake)
		GameObject root = Make("CommunityPanelPrefab", box.transform.parent.parent.gameObject, typeof(ComunityPanel), typeof(CommunityEventReceiver));
		GameObject grid = Make("GiftGrid", root, typeof(UIGrid));
		// One row prefab with Get, Accept and Refuse buttons; the grid's own ComunityPanel, given
		// it as m_ItemPrefab, makes a row per message, and each row's CommunityRecvEventHandler
		// holds the msg_data that rowOf and ids read.
		GameObject row = UnityHost.CreatePrefab("MsgRow");
		row.AddComponent<BoxCollider>(); row.AddComponent<CommunityCheckEvent>(); row.AddComponent<CommunityRecvEventHandler>();
		Button("Get", row, CommunityEventState.OnGift);
		Button("Accept", row, CommunityEventState.OnPartyInviteAccept);
		Button("Refuse", row, CommunityEventState.OnPartyInviteCancle);
		grid.AddComponent<ComunityPanel>().m_ItemPrefab = row;
		GameObject all = Button("AllGifts", root, CommunityEventState.OnAllGiftGet).gameObject;
		GameObject allInvites = Button("AllInvites", root, CommunityEventState.OnAllDeleteParteInvite).gameObject;
		CommunityEventHandler invite = Button("Invite", root, CommunityEventState.OnInvite);
		invite.friendData = player.GetFriendData("10002");
		// One frame lets the new components run before the tab is opened.
		UnityHost.Frame();
		// rowOf throws, through First, when no listed row holds that id; ids joins the live rows'
		// ids in child order, so it shows both which messages are listed and in what order.
		System.Func<string, GameObject> rowOf = id => grid.GetComponentsInChildren<CommunityRecvEventHandler>().First(r => r.msg_data.MsgID == id).gameObject;
		System.Func<string> ids = () => string.Join(",", grid.GetComponentsInChildren<CommunityRecvEventHandler>().Select(r => r.msg_data.MsgID));

		// Opening the tab lists every message in MsgList order, gifts first as they were added,
		// and each invite row is typed PartyInvite.
		root.SendMessage("OnTabActive");
		UnityHost.Frame();
		Assert.Equal("g1,g2,g3,G100,G200,G300", ids());
		Assert.Equal(ComunityPanel.CommunityItemType.PartyInvite, rowOf("G100").GetComponent<CommunityCheckEvent>().type);

		// Each claimed gift is one game ticket: g1 through its Get button, g2 by a tap on the row
		// itself and g3 through AllGifts, so the count ends at tickets + 3 and only the three
		// invites stay listed.
		int tickets = player.GameTicket.Quantity;
		UICamera.Click(rowOf("g1").transform.FindChild("Get").gameObject);
		UnityHost.Frame();
		Assert.Equal(tickets + 1, player.GameTicket.Quantity);
		UICamera.Click(rowOf("g2"));
		UnityHost.Frame();
		Assert.Equal("g3,G100,G200,G300", ids());
		UICamera.Click(all);
		UnityHost.Frame();
		Assert.Equal(tickets + 3, player.GameTicket.Quantity);
		Assert.Equal("G100,G200,G300", ids());

		// Refusing G200 sets no party; accepting G100 then makes it both the player's GroupID and
		// the GroupInfo party, and AllInvites clears every row left and empties MsgList.
		UICamera.Click(rowOf("G200").transform.FindChild("Refuse").gameObject);
		UnityHost.Frame();
		Assert.Null(Global.GroupInfo.groupData);
		UICamera.Click(rowOf("G100").transform.FindChild("Accept").gameObject);
		UnityHost.Frame();
		Assert.Equal("G100", player.GroupID);
		Assert.Equal("G100", Global.GroupInfo.groupData.GroupID);
		UICamera.Click(allInvites);
		UnityHost.Frame();
		Assert.Equal("", ids());
		Assert.Empty(player.MsgList);

		// Inviting the same friend twice shows the confirmation each time, yet after both OKs
		// bSendInvite is set and InviteCount stays at 1.
		for (int i = 0; i < 2; ++i)
		{
			UICamera.Click(invite.gameObject);
			Assert.Equal("Invite Bob to your party?", Shown(box));
			TapOk(box);
			Assert.True(invite.friendData.bSendInvite);
			Assert.Equal(1, player.InviteCount);
		}
		NoExceptions();
	}

	[Fact]
	public void J29_FriendshipPartyAndBoast()
	{
		PlayerInfo player = Global.PlayerInfo;
		player.OnInit(new RES_INIT());
		player.UserID = "10001";
		Make("Kakao", null, typeof(QKakaoDummyMgr)).GetComponent<QKakaoDummyMgr>().SendFriendInfo();
		// The stub Kakao login is user 10001 named Alice; texts sent through KakaoSignIn are
		// recorded in SentMessages as receiver id, a bar, then the text.
		KakaoSignIn.Reset(); KakaoSignIn.User = "10001|Alice|"; KakaoSignIn.Tokens = "a|r"; KakaoSignIn.Login();
		player.FriendInfo.FriendlyPoint = 40;
		FriendShipScoreScript gauge = Make("FriendShip").AddComponent<FriendShipScoreScript>();
		gauge.m_uidSlider = Make("Slider").AddComponent<UISlider>();
		gauge.m_labelText = Label<UILabel>("Label", gauge.gameObject);

		// the party's answer after a game puts the player's score of the week in its member slot
		RES_GROUP_INFO res = new RES_GROUP_INFO();
		// Bob (10002) holds the first slot with 800, the player the second; the player's 500 and
		// Bob's recent 900 are the scores before this game.
		res.GroupID = "G1"; res.Member01 = "10002"; res.Member02 = "10001"; res.MemberScore01 = 800; res.PlayCount = 3;
		Global.GroupInfo.SetGroupData(res);
		player.RecentScore = 500;
		player.UpdateScoreData(new List<ScoreData> { new ScoreData { Id = "10002", RecentScore = 900 } });

		// the result screen's rank change: the player passed Bob and boasts
		GameObject change = Make("RankChange");
		RankChangeHandler handler = change.AddComponent<RankChangeHandler>();
		Label<UILabel>("Message", Make("IngameBoastMessagePanel", null, typeof(BoastMessageHandler)));
		GameObject window = Make("BoastWindow");
		// Send is wired to call OnBoast on the rank-change object; the window holding it starts
		// inactive and only BoastButton's handler shows it.
		UIButtonMessage send = Button("Send", window, change, "OnBoast").GetComponent<UIButtonMessage>();
		Make("Close", window, typeof(BoxCollider), typeof(CloseBoastUI));
		window.SetActive(false);
		Make("BoastButton", null, typeof(BoxCollider)).AddComponent<BoastEventHandler>().BoastObject = window;
		UnityHost.Frame();
		// 40 friendship points read as 40 / 100 = 0.4 on the slider.
		Assert.Equal(0.4f, gauge.m_uidSlider.sliderValue, 3);
		Assert.Equal("Friendship 40", gauge.m_labelText.text);

		// A game ending at 1000 updates the player's slot: MemberScore02 becomes 1000, the party
		// score 800 + 1000 = 1800, the play count 3 + 1 = 4, and the ace index 1 is that slot, the
		// higher of the two; member 0 is named Bob.
		player.RecentScore = 1000;
		QUseNetworkHelper.Get.SendGroupInfo(new REQ_GROUP_INFO());
		GroupData party = Global.GroupInfo.groupData;
		Assert.Equal(1000, party.MemberScore02);
		Assert.Equal(1800, party.Score);
		Assert.Equal(4, party.PlayCount);
		Assert.Equal("Bob", party.GetMemberName(0));
		Assert.False(party.IsCaptain());
		Assert.Equal(1, party.GetAceIndex());

		// With 1000 the player now tops Bob's 900, so a rank change is recorded and the boast
		// button opens the window.
		RankScoreMgr.Get.UpdatePlayerInfo();
		Assert.True(handler.IsRankChange());
		UICamera.Click(GameObject.Find("BoastButton"));
		Assert.True(window.activeSelf);
		// Sending boasts exactly once, to Bob (10002), with either text, and the same text shows
		// on the in-game boast panel's Message label.
		UICamera.Click(send.gameObject);
		string[] texts = { "Alice beat your score!", "Alice passed Bob in the ranking!" };
		Assert.Contains(Assert.Single(KakaoSignIn.SentMessages), texts.Select(t => "10002|" + t));
		Assert.Contains(GameObject.Find("Message").GetComponent<UILabel>().text, texts);
		UICamera.Click(window.transform.FindChild("Close").gameObject);
		Assert.False(window.activeSelf);
		NoExceptions();
	}
}
