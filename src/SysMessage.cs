/*
 * Shows a system message: a numeric string is replaced by the matching message text from game
 * data, any other string is kept as is, and the panel is activated.
 */
using UnityEngine;

public class SysMessage : MonoBehaviour {
    private UILabel labelMsg = null;
	
	void Awake()
	{
		if(labelMsg == null)
		{
	        Transform child = this.gameObject.transform.FindChild("LabelMsg");
			
			if(null != child)
			{			
				labelMsg = child.GetComponent<UILabel>();
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
    public void ErrorMassage(string message)
    {
		int msgid;
		if(int.TryParse(message, out msgid))
		{
		    QDataSysMessage msgData = QGameDataMgr.Get.FindSysMessage(msgid);
		    if (msgData != null)
		        message = msgData.Context;
		}
		
		// The lookup is retried here in case Awake found no LabelMsg child; without the label,
		// nothing is shown or activated.
		if(labelMsg == null)
		{
			Transform child = this.gameObject.transform.FindChild("LabelMsg");

			if(null != child)			
				labelMsg = child.GetComponent<UILabel>();
		}
	
		if(null != labelMsg)
		{
			labelMsg.text = message;
			this.gameObject.SetActiveRecursively(true);
		}
    }
}
