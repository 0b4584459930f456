/*
 * SendMsg fills in and shows the server version popup. The labels are looked up on the first call,
 * the title is set once from MSG_NoticeText2, and the given message replaces the text on every
 * call.
 */
using UnityEngine;

public class ServerVersionUpdatePopup : MonoBehaviour {

	public GameObject m_objNoticeHelper;

	UILabel Title;
	UILabel Message;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SendMsg(string message)
	{
	    if(Title == null)
		{
			Transform child = gameObject.transform.FindChild("LabelTitle");
			if(child != null)
			{
				Title = child.GetComponent<UILabel>();

				Title.text = QGameDataMgr.Get.FindUIText( eUIText.MSG_NoticeText2).Context;
			}
		}
		
		if(Message == null)
		{
			Transform child = gameObject.transform.FindChild("LabelMessage");
			if(child != null)
			{
				Message = child.GetComponent<UILabel>();
			}
		}

		if(Message != null)
		{
			Message.text = message;
		}

		NGUITools.SetActive(gameObject, true);
	}
}
