/*
 * A button whose state picks both its sprite and its click action: eOpenCard requests a reward,
 * eClose closes the parent panel, and eNone disables the collider. Outside the scene named
 * "RenewalLobbyScene", clicks run local test paths that feed a made-up check-in result to the
 * parent AttendancePanel. In the lobby, SendPacket picks the request from the parent panel's event
 * type and then sets eNone. The button stays disabled until CardAnimation's DestoryEffect sets
 * eClose. Start resets it to eOpenCard.
 */
using UnityEngine;

public class CardButton : MonoBehaviour 
{
    public enum CardButtonState
    {
		eNone = 0,
        eOpenCard = 1,
        eClose = 2,
    }

    private CardButtonState State;

    bool TestScene
    {
        get
        {
            return !string.Equals(Application.loadedLevelName, "RenewalLobbyScene");
        }
    }

    public CardButtonState _State
    {
        get
        {
            return State;
        }

        set
        {
            State = value;
			// The collider is re-enabled on every set; eNone disables it again only when the tween
			// target has a UISprite, since the whole switch sits inside that check.
			UISprite target = gameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>();
			gameObject.GetComponent<UIButton>().collider.enabled = true;
			
            if (null != target)
            {
                switch (value)
                {
				case CardButtonState.eNone:
					gameObject.GetComponent<UIButton>().collider.enabled = false;
					break;
                case CardButtonState.eOpenCard:
                    target.spriteName = "COM_BTN_POP_CARD";
                    break;

                case CardButtonState.eClose:
                    target.spriteName = "COM_BTN_POP_COMFIRM";
                    break;
                }
            }
        }
    }
	
	// Use this for initialization
	void Start () 
	{
		Reset();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
    void OnClick()
    {
        switch (State)
        {
            // 카드펴기
            case CardButtonState.eOpenCard:
                if (TestScene)
                    TestOpen();
                else
                    SendPacket();
                break;
            case CardButtonState.eClose:
                if ( TestScene )
                    TestReset();
                else
                    Close();
                break;

        }
    }
	
	void TestOpen()
	{
		AttendancePanel AttendPanel = gameObject.transform.parent.gameObject.GetComponent<AttendancePanel>();
		if(TestScene)
		{
			AttendPanel.Open(AttendancePanel.EventType.eAttendance, 0);
			// A locally built RES_CHECKIN with GiftID 1 is passed to the panel as though the
			// server had answered.
			RES_CHECKIN test = new RES_CHECKIN();
			test.GiftID = 1;
			AttendPanel.Recv_CheckIn_Success(test);
			_State = CardButtonState.eClose;
			return;
		}
	}
	
	void TestReset()
	{
		AttendancePanel AttendPanel = gameObject.transform.parent.gameObject.GetComponent<AttendancePanel>();
		AttendPanel.Open(AttendancePanel.EventType.eAttendance, 0);
		AttendPanel.Reset();
	}

    void SendPacket()
    {
        AttendancePanel AttendPanel = gameObject.transform.parent.gameObject.GetComponent<AttendancePanel>();
        var user = Global.PlayerInfo;
        // Without player info the method returns before the state change, so the button keeps its
        // current state.
        if (null == user)
            return;

        // eParty sends nothing, but the button still drops to eNone below.
        switch (AttendPanel.GetPanelType())
        {
            case AttendancePanel.EventType.eAttendance:
                SendPacketCheckIn();
                break;
            case AttendancePanel.EventType.eMission:
                SendPacketGiftBox();
                break;
            case AttendancePanel.EventType.eInvite:
                SendPacketGiftBox();
                break;
            case AttendancePanel.EventType.eFriendship:
                SendPacketGiftBox();
                break;
            case AttendancePanel.EventType.eParty:
                break;
        }
		
		_State = CardButtonState.eNone;
    }

    void SendPacketCheckIn()
    {
		// The request goes out only while CheckInReward is true; otherwise nothing is sent, yet
		// SendPacket still sets eNone.
		if(Global.PlayerInfo.CheckInReward)
		{
			// 네트워크 
			REQ_CHECKIN data = new REQ_CHECKIN();
			data.accesstoken = Global.AccountInfo.AccessToken;
			data.userid = Global.PlayerInfo.UserID;
			
			QUseNetworkHelper.Get.SendCheckIn(data);
		}
    }

    void SendPacketGiftBox()
    {
        REQ_GIFTBOX data = new REQ_GIFTBOX();
        data.accesstoken = Global.AccountInfo.AccessToken;
        data.userid = Global.PlayerInfo.UserID;

        QUseNetworkHelper.Get.SendGiftBox(data);
    }

    void Close()
    {
        // 이벤트 닫고
		gameObject.transform.parent.gameObject.SetActiveRecursively(false);
		
		// Deactivating the parent does not end this method, so the panel's effects are still
		// stopped afterwards.
		AttendancePanel AttendPanel = gameObject.transform.parent.GetComponent<AttendancePanel>();
		if(null != AttendPanel)
			AttendPanel.EffectStop();
    }
	
	public void Reset()
	{
		_State = CardButtonState.eOpenCard;
	}
}
