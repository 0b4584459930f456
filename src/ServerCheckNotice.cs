/*
 * Awake looks up the title and message labels once, before any ShowPopup call. ShowPopup only
 * activates the object and changes no label text itself.
 */
using UnityEngine;

public class ServerCheckNotice : MonoBehaviour {

	public GameObject m_objNoticeHelper;
	
	UILabel Title;
	UILabel Message;

	void Awake () 
	{
        if(Title == null)
		{
			Transform child = gameObject.transform.FindChild("LabelTitle");
			if(child != null)
			{
				Title = child.GetComponent<UILabel>();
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
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ShowPopup()
	{
		NGUITools.SetActive(gameObject, true);
	}


}
