/*
 * Relays social-tab events. Tab activation sends a message-list request, control wake-up is passed
 * to GiftGrid as OnAwake, and an event click asks CommonTopMenuPrefab to switch to the
 * Panel_Hanger tab.
 */
using UnityEngine;

public class CommunityEventReceiver : MonoBehaviour {
	
	private GameObject topMenu = null;
	private GameObject CommunityPanel = null;
	
	// Use this for initialization
	void Start () {
		topMenu = GameObject.Find("CommonTopMenuPrefab");
		
		CommunityPanel = GameObject.Find("GiftGrid");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTabActive() {		
        REQ_LIST_MSG requestData = new REQ_LIST_MSG();
        requestData.accesstoken = Global.AccountInfo.AccessToken;
        requestData.userid = Global.PlayerInfo.UserID;
		QUseNetworkHelper.Get.SendListMsg(requestData);
	}
	
	void OnControlAwake() {
		if (null != CommunityPanel) {
			CommunityPanel.SendMessage("OnAwake");
		}
	}
	
	
	void OnEventClick(GameObject sendObj) {
		if (null != topMenu) {
			topMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Hanger);	
		}
	}	
	
	
}
