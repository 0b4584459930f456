/*
 * Handles a social-tab button. A click sends a message named after eventState to this object,
 * which runs the matching handler for inviting a friend, accepting a gift or answering a party
 * invitation. The handlers build requests with the player's user id and access token and send them
 * through QUseNetworkHelper. Invite and party prompts go through the CommonMessageBox found in the
 * lobby.
 */
using UnityEngine;

public class CommunityEventHandler : MonoBehaviour {

	public MsgData msgData	= null;
	public FriendData friendData = null;
	public CommunityEventState eventState	= CommunityEventState.Null;
	public GameObject HandlerOb;
	public GameObject commonMessageBox;
	// Use this for initialization
	void Start () {
		HandlerOb = Global.UtilFunction.GetChild_AtLobby("ComunityPanelPrefab");
	}
	
	// Update is called once per frame
	void Update () {
		// Polls every frame until the message box is found; while it is missing, the invite
		// handlers skip their prompt.
		if(null == commonMessageBox){
			commonMessageBox = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
		}
	}

	void OnClick(){
		// The name of eventState must match one of the handler methods here for a click to do
		// anything.
		gameObject.SendMessage(eventState.ToString());	
	}
	
	void OnInvite()
	{
		if(null != commonMessageBox){
			QDataMessage msg = Global.GameDataMgr.FindMessage(27);
			string InviteMsg = string.Format(msg.Context, friendData.szName);

			commonMessageBox.SetActiveRecursively(true);
			CommonMessageBox comBox = commonMessageBox.GetComponent<CommonMessageBox>();
			comBox.SendMsg(InviteMsg, CommonMessageBox.MessageType.Message_OK_NO, OnAcceptInvite);
		}
	}

	void OnAcceptInvite(bool ok)
	{
		if( ok == true && friendData!=null)
		{
			REQ_INVITE obj = new REQ_INVITE();
			obj.accesstoken = Global.AccountInfo.AccessToken;
			obj.friendid = friendData.FriendID;
			obj.userid =  Global.PlayerInfo.UserID;
			QUseNetworkHelper.Get.SendInvite(obj);
		}
	}
	
	
	void OnGift() {
		REQ_ACCEPT_MSG requestData = new REQ_ACCEPT_MSG();
		requestData.msgid = msgData.MsgID;
		requestData.userid = Global.PlayerInfo.UserID;
		requestData.accesstoken = Global.AccountInfo.AccessToken;
		
		QUseNetworkHelper.Get.SendAcceptMsg(requestData);
	}
	
	
	void OnPartyInviteAccept() {
		
		if(null != commonMessageBox && Global.GroupInfo.groupData != null){
			commonMessageBox.SetActiveRecursively(true);
			CommonMessageBox comBox = commonMessageBox.GetComponent<CommonMessageBox>();
			QDataMessage msg = Global.GameDataMgr.FindMessage(75);
			// If group data is already present, the player only gets message 75 with an OK button,
			// whose reply sends nothing.
			comBox.SendMsg(msg.Context, CommonMessageBox.MessageType.Message_OK, null);
		}else{
			REQ_ACCEPT_MSG requestData = new REQ_ACCEPT_MSG();
			requestData.msgid = msgData.MsgID;
			requestData.userid = Global.PlayerInfo.UserID;
			requestData.accesstoken = Global.AccountInfo.AccessToken;
			requestData.accept = true;
			QUseNetworkHelper.Get.SendAcceptMsg(requestData);
		}
	}
	
	void OnPartyInviteCancle() {
		REQ_ACCEPT_MSG requestData = new REQ_ACCEPT_MSG();
		requestData.msgid = msgData.MsgID;
		requestData.userid = Global.PlayerInfo.UserID;
		requestData.accesstoken = Global.AccountInfo.AccessToken;
		requestData.accept = false;
		QUseNetworkHelper.Get.SendAcceptMsg(requestData);
	}
	
	
	void OnAllGiftGet() {
		// An empty message list sends nothing; otherwise one request with msgid ALL is sent
		// instead of one request per message.
		if(Global.PlayerInfo.MsgList.Count == 0) return;
		
		REQ_ACCEPT_MSG requestData = new REQ_ACCEPT_MSG();
		requestData.msgid = "ALL";
		requestData.userid = Global.PlayerInfo.UserID;
		requestData.accesstoken = Global.AccountInfo.AccessToken;
		
		QUseNetworkHelper.Get.SendAcceptMsg(requestData);
	}
	
	
	void OnAllDeleteParteInvite() {
		foreach (MsgData msg in Global.PlayerInfo.MsgList.ToArray()) {
			if (msg.MsgType != (int)Gift_Message_Flag.Party_invite) continue;

			REQ_ACCEPT_MSG requestData = new REQ_ACCEPT_MSG();
			requestData.msgid = msg.MsgID;
			requestData.userid = Global.PlayerInfo.UserID;
			requestData.accesstoken = Global.AccountInfo.AccessToken;
			requestData.accept = false;
			QUseNetworkHelper.Get.SendAcceptMsg(requestData);
		}
	}
}
