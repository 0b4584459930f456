/*
 * ShowPopup looks up the title and message labels on first use, sets the title from
 * MSG_NoticeText1 and the message from the notice, and activates the popup.
 */
using UnityEngine;

public class EventNoticePopup : MonoBehaviour {

	UILabel Title;
	UILabel Message;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ShowPopup(NoticeInfo Info, bool bSaveInfo)
	{
		if(Title == null)
		{
			GameObject child = Global.UtilFunction.GetChild(gameObject, "LabelTitle");
			if(child != null)
			{
				Title = child.GetComponent<UILabel>();

				Title.text = QGameDataMgr.Get.FindUIText( eUIText.MSG_NoticeText1).Context;
			}
		}
		
		if(Message == null)
		{
			GameObject child = Global.UtilFunction.GetChild(gameObject, "LabelMessage");
			if(child != null)
			{
				Message = child.GetComponent<UILabel>();
			}
		}
		
		if(Message != null)
		{
			Message.text = Info.Message;
		}
		NGUITools.SetActive(gameObject, true);
		
		// When requested, stores today's short date under "NoticePopup" plus the notice ID.
		// EventNoticeChecker reads this key for once-a-day and once-only notices.
		if (bSaveInfo)
		{
			string curTime = string.Format("{0:d}", System.DateTime.Now);
			DataSerializeMgr.SetString("NoticePopup" + Info.ID, curTime);
		}
	}
}
