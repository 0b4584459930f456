/*
 * Drives the settings panel. Start finds its value labels by child name and fills them from
 * SetupDataInfo, the player info and UI text data. Checkbox and button events write settings back
 * or open confirmation boxes. Closing saves SetupDataInfo before deactivating the panel. Leaving
 * and logout go through message box callbacks and proceed only on an OK answer.
 */
using UnityEngine;

public class SetupPanel : MonoBehaviour {
	
	public UICheckbox m_chkSound;
	public UICheckbox m_chkBGM;
	
	public CommonMessageBox m_MessageBox = null;
	
	public UILabel m_appID;
	public UILabel m_email;
	public UILabel m_version;
	
	public GameObject m_cyronexPanel = null;
	
	void Start()
	{				
		// Labels are matched by exact child name, so a child with any other name leaves its field
		// as it was before Start.
		UILabel[] labels = GetComponentsInChildren<UILabel>();
		foreach(UILabel lable in labels)
		{
			switch(lable.name)
			{
			case("Label _AppIdValue"):
				m_appID = lable;
				break;
			case("Label_EmailValue"):
				m_email = lable;
				break;
			case("Label_VersionValue"):
				m_version = lable;
				break;
			}
		}

		// 기본 값 
		m_chkSound.isChecked = SetupDataInfo.Get.IsSoundEffectEnable();
		m_chkBGM.isChecked = SetupDataInfo.Get.IsBgmEnable();

		int level = SetupDataInfo.Get.GetSpeed() - 1; // 난이도는 1 시작 
			
		// ID 
		m_appID.text = Global.PlayerInfo.UserID;
		
		// Version
		m_version.text = "1.0";
		
		// 이메일 문의
		QDataUIText data = QGameDataMgr.Get.FindUIText(eUIText.MSG_InquiryEmail);
		if (data != null)
			m_email.text = data.Context;
	}
	

	
	void SaveSetupInfo()
	{
		SetupDataInfo.Get.SaveInfo();
	}
	
	void CloseSetupPanel()
	{
		SaveSetupInfo();		
		NGUITools.SetActive(gameObject, false);					
	}
	
	void OnEventClick(GameObject sendObj)
	{
		switch(sendObj.name)
		{
		case("Close_Button"):					
			CloseSetupPanel();
			break;
		case("Drop_Button"):
			// Only the presence of m_MessageBox is checked here; the message itself goes through
			// the CommonMessageBox.Get instance, with ReceiveDrop as its callback.
			if(m_MessageBox != null)
				CommonMessageBox.Get.SendMsg(eMessage.MSG_GameQuit, CommonMessageBox.MessageType.Message_OK_NO, ReceiveDrop);			
			break;
		case("Logout_Button"):
			if(m_MessageBox != null)
				CommonMessageBox.Get.SendMsg(eMessage.MSG_LogOut, CommonMessageBox.MessageType.Message_OK_NO, ReceiveLogOut);			
			break;
		case("Notice_Button"):
			if(m_cyronexPanel != null)
			{
				CyronexNoticePopup cyronexPop = m_cyronexPanel.GetComponent<CyronexNoticePopup>();
				if(cyronexPop != null){
					cyronexPop.ShowPopup();
				}
			}
			break;
		default:
			Debug.Log("not find res name : " + this.gameObject.name);
			break;
		}
	}
	
	void ReceiveDrop(bool isOk)
	{
		if(isOk)
		{
			// 탈퇴 
			REQ_LEAVE sendMsg = new REQ_LEAVE();
			sendMsg.userid = Global.PlayerInfo.UserID;
			sendMsg.accesstoken = Global.AccountInfo.AccessToken;
			Debug.LogWarning("kakao SendLeave");
			QUseNetworkHelper.Get.SendLeave(sendMsg);
		}
	}
		
	void ReceiveLogOut(bool isOk)
	{
		if(isOk)
		{
			Debug.LogWarning("kakao - send logout");
			KakaoManager.Get.Logout();
		}
	}

	/// <summary>
	/// Each checkbox toggle is handled by the sender's name. The speed boxes write 1 to 3 only when
	/// checked, so unchecking one leaves the speed as it was. The sound boxes store either state.
	/// </summary>
	void OnActivate(bool isCheck)
	{		
		switch(UICheckbox.current.name)
		{
			case("Speed_checkbox0"):
			{
				if(isCheck)
					SetupDataInfo.Get.SetSpeed(1);
				
				break;
			}
			case("Speed_checkbox1"):
			{
				if(isCheck)
					SetupDataInfo.Get.SetSpeed(2);
				
				break;
			}
			case("Speed_checkbox2"):
			{
				if(isCheck)
					SetupDataInfo.Get.SetSpeed(3);
								
				break;
			}
			case("Sound_Bgm_checkbox"):
			{
				SetupDataInfo.Get.SetBGM(isCheck);				
				break;
			}
			case("Sound_Effect_checkbox"):
			{
				SetupDataInfo.Get.SetSoundEffect(isCheck);							
				break;
			}
		default:
			break;
		}	
	}
}
