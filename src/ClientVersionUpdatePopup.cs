/*
 * ShowPopup looks up the title and message labels on its first call and caches them, sets the
 * title from the MSG_NoticeText2 UI text, and activates the popup.
 */
using UnityEngine;

public class ClientVersionUpdatePopup : MonoBehaviour {

	public GameObject m_objNoticeHelper;

	UILabel Title;
	UILabel Message;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ShowPopup()
	{
		// The title text is set only when the label is first found, so later calls reuse the
		// existing text.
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

		NGUITools.SetActive(gameObject, true);
	}

}
