/*
 * Closing the client version popup carries on the login flow. Pending normal notices are shown
 * through NoticeHelper; otherwise an init request carrying the access token and user ID is sent.
 */
using UnityEngine;

public class ClientVersionUpdatePopupCancel : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		NGUITools.SetActive(transform.parent.gameObject, false);

		// Notices take priority, and the init request is sent only when none are queued.
		if (Global.AccountInfo.NormalNotice.Count > 0)
		{
			NoticeHelper objNoticeHelper;

			objNoticeHelper = QUseNetworkHelper.Get.m_objNoticeHelper.GetComponent<NoticeHelper>();
			        
	        if (objNoticeHelper != null)
	        {
				objNoticeHelper.ShowNoticePopup();
	        }
		}
		else
		{
			REQ_INIT init_req = new REQ_INIT();
			init_req.accesstoken = Global.AccountInfo.AccessToken;
			init_req.userid = Global.PlayerInfo.UserID;
			
			Debug.Log("pop click");
			QUseNetworkHelper.Get.SendInit(init_req);
		}
	}
}
