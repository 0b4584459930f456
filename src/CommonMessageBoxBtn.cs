/*
 * Button script for the message box: it hides the parent box, which defaults to the button's own
 * parent, and reports IsOk to that box's CommonMessageBox.
 */
using UnityEngine;

public class CommonMessageBoxBtn : MonoBehaviour
{

	/**
	* @brief CommonMessageBox 오브젝트인지 확인하여 Enumerator에 따른 메시지 정책을 다르게 준다.
	*/
	public bool IsBackGround = false;
	public bool IsOk = false;
	public GameObject parentControl;

	
	// Use this for initialization
	void Start ()
	{
		if (null == parentControl) {
			parentControl = gameObject.transform.parent.gameObject;
		}	
	}
	
	void OnClick ()
	{
		if (null != parentControl) {
			CommonMessageBox _CommonMessageBox = parentControl.GetComponent <CommonMessageBox> ();
			// A background click closes only a button-less box. The box is hidden before Receive
			// is called, so the callback may reopen it.
			if (IsBackGround && (CommonMessageBox.MessageType.Message_NON != _CommonMessageBox.MsgType)) {
				return;
			}

			NGUITools.SetActive (parentControl, false);
			if (_CommonMessageBox != null) {
				_CommonMessageBox.Receive (IsOk);
			}
		}
	}
}
