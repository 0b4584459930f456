/*
 * Drives one row of the weekly friend ranking. Awake binds the child widgets by name. ChangeInfo
 * fills them from a UserScoreInfo and chooses the background, star sprite and button state by
 * whether the row is the local player and by the friend's star state. Update watches the star
 * cooldown through EndTimeUtil and rebuilds the row when it runs out, and it also swaps in the
 * profile photo once that is downloaded. Clicks from child buttons arrive as OnEventClick and open
 * a confirmation box, and a yes answer sends an option or star request.
 */
using UnityEngine;

public class ThisweekRankItemScript : MonoBehaviour
{
    // 배경 스프라이트.
    public string m_userBG;
    /// <summary>
    /// The self background is used when the row's score ID equals the local user ID, and the user
    /// background is used otherwise.
    /// </summary>
    public string m_selfBG;

    // 별 버튼의 스프라이트.
    public string m_userRecvOff;
    public string m_userStarSend;
    public string m_userStarAccept;
    public string m_selfStarRecvOn;
    public string m_selfStarRecvOff;

    // 유져의 상세정보 켜기.
    public GameObject m_panelUserDetailInfo;  

    // 텍스트 오브젝트.
    private UISprite m_bgImage;
    private UILabel m_labelRank;
    private UITexture m_kakaoImage;
    private UILabel m_labelName;
    private UILabel m_labelScore;
    private UISprite m_flightImage;
    private UISprite m_starState;
    /// <summary>
    /// Stays null if no direct child named Button_StarSend exists, and each use checks for that.
    /// </summary>
    private GameObject m_buttonObj;

    // 유져 스코어 정보.
    private UserScoreInfo m_userScoreInfo;          // 유져의 스코어 정보.

    // 카카오 이미지 업데이트 여부.
    private bool m_isUpdateKakaoImage = false;

    // 잔여 시간 체크 클래스.
    private EndTimeUtil m_utilEndTime = new EndTimeUtil();

	// Use this for initialization
	void Awake()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>();
        foreach(UILabel label in labels)
        {
            switch(label.name)
            {
                case "Label_Name": m_labelName = label; break;
                case "Label_Rank": m_labelRank = label; break;
                case "Label_Score": m_labelScore = label; break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        foreach(UISprite sprite in sprites)
        {
            switch(sprite.name)
            {
                case "Sprite_Background": m_bgImage = sprite; break;
                case "Sprite_PlaneImg": m_flightImage = sprite; break;
                case "Button_Star_BG": m_starState = sprite; break;
            }
        }

        UITexture[] textures = GetComponentsInChildren<UITexture>();
        foreach(UITexture texture in textures)
        {
            switch(texture.name)
            {
                case "Texture_KakaoImg":
                    m_kakaoImage = texture;
                break;
            }
        }

        // FindChild looks only at direct children, unlike the component searches above, which
        // cover the whole hierarchy.
        Transform trButton = transform.FindChild("Button_StarSend");
        if (null != trButton)
        {
            m_buttonObj = trButton.gameObject;
        }
    }

    // 설정된 스타 이미지 변경.
    private void ChangeStarButtonImage(string spriteName)
    {
        if (m_starState)
        {
            m_starState.spriteName = spriteName;
        }
    }

    // 비행기 이미지 변경.
    private void ChangeFlightImage(int flightID)
    {
        // An unknown flight ID falls back to the NOTPLANE sprite at its native pixel size.
        QDataPlaneAbility data = QGameDataMgr.Get.FindPlaneAbilityData(flightID);
        if (null != data)
        {
            m_flightImage.spriteName = data.Icon_Resource;
        }
        else
        {
            m_flightImage.spriteName = "NOTPLANE";
            m_flightImage.MakePixelPerfect();
        }
    }

    // 카카오 이미지 변경.
    private void ChangeKakaoImage(Texture newImage, bool isUpdate)
    {
        // A true flag stops Update from applying the photo each frame, while false keeps Update
        // polling until a download flag is set.
        m_isUpdateKakaoImage = isUpdate;

        m_kakaoImage.material = null;
        m_kakaoImage.mainTexture = newImage;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is checked until ChangeInfo has supplied data.
        if(m_userScoreInfo != null)
        {
            // 잔여시간이 0이상 이면 체크해서 시간이 다 지나간 경우 초기화.
            if(m_userScoreInfo.score.NextSendSecond > 0 && m_utilEndTime.IsOverEndTime())
            {
                // Setting the seconds to zero sends ChangeInfo down the send-ready branch when
                // sending is allowed, and it keeps this check from firing again.
                m_userScoreInfo.score.NextSendSecond = 0;
                ChangeInfo(m_userScoreInfo);
            }

            // 이미지 업데이트.
            if (false == m_isUpdateKakaoImage)
            {
                // For the local player the photo comes from PlayerInfo, and for anyone else it
                // comes from the friend entry.
                if (m_userScoreInfo.friend.FriendID == Global.PlayerInfo.UserID)
                {
                    if (Global.PlayerInfo.DownloadPhoto)
                    {
                        ChangeKakaoImage(Global.PlayerInfo.Photo, true);
                    }
                }
                else if (m_userScoreInfo.friend.bDownloadImage)
                {
                    ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage, true);
                }
            }
        }
    }

    // 리프레쉬.
    public void Refresh()
    {
        // Passes the stored info back to ChangeInfo, so ChangeInfo must have run once before this
        // is called.
        ChangeInfo(m_userScoreInfo);
    }

    // 유져 정보가 변경되는 경우.
    public void ChangeInfo(UserScoreInfo info)
    {
        m_userScoreInfo = info;

        // 정보 무조건 로드.
        QUseNetworkHelper.Get.LoadFriendPhoto(info.friend);

        // Every call first asks the network helper to load the friend photo. The score label shows
        // RecentScore, not the high score.
        m_labelRank.text = info.friend.nRanking.ToString();
        m_labelName.text = info.friend.szName;
        m_labelScore.text = info.score.RecentScore.ToString();

        ChangeFlightImage(info.score.HighScoreFlightID);

        // The self check here uses score.Id, while Update compares friend.FriendID, and both are
        // compared against the local user ID.
        if (Global.PlayerInfo.UserID == info.score.Id)
        {
            m_bgImage.spriteName = m_selfBG;
            
            // On the player's own row the star sprite shows whether the player accepts messages,
            // and the button stays enabled so the setting can be toggled.
            if (Global.PlayerInfo.AcceptableMsg)
            {
                ChangeStarButtonImage(m_selfStarRecvOn);
            }
            else
            {
                ChangeStarButtonImage(m_selfStarRecvOff);
            }
            if (m_buttonObj)
            {
                m_buttonObj.SendMessage("SetEnable", true);
            }

            // 카카오 이미지.
            if (Global.PlayerInfo.DownloadPhoto)
            {
                ChangeKakaoImage(Global.PlayerInfo.Photo, true);
            }
            else
            {
                ChangeKakaoImage(Global.PlayerInfo.Photo, false);
            }
        }
        else
        {
            m_bgImage.spriteName = m_userBG;

            // 별 보내기 상태.
            if(info.score.SendMgs)
            {
                // A positive NextSendSecond is a cooldown counted from m_recvTime. For example,
                // 3600 puts the end one hour after the receive time, and the button stays disabled
                // until Update sees that time pass.
                if (info.score.NextSendSecond > 0)
                {
                    m_utilEndTime.SetLeftSecond(info.score.m_recvTime, info.score.NextSendSecond);

                    ChangeStarButtonImage(m_userStarAccept);
                    if(m_buttonObj)
                    {
                        m_buttonObj.SendMessage("SetEnable", false);
                    }
                }
                else
                {
                    ChangeStarButtonImage(m_userStarSend);
                    if (m_buttonObj)
                    {
                        m_buttonObj.SendMessage("SetEnable", true);
                    }
                }
            }
            else
            {
                // When SendMgs is false, the row shows the receive-off sprite and disables the
                // button.
                ChangeStarButtonImage(m_userRecvOff);
                if (m_buttonObj)
                {
                    m_buttonObj.SendMessage("SetEnable", false);
                }
            }

            // 카카오 이미지.
            if (m_userScoreInfo.friend.bDownloadImage)
            {
                ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage, true);
            }
            else
            {
                ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage, false);                
            }
        }
    }

    // 유져 상세 정보 보여주기.
    private void ShowUserInfo()
    {
        // Spawns the detail panel prefab under the object tagged CommonPanel and passes this row's
        // info to it by message.
        if (null != m_panelUserDetailInfo)
        {
            GameObject objPanel = GameObject.FindWithTag("CommonPanel");
            if (null != objPanel)
            {
                GameObject objChild = NGUITools.AddChild(objPanel, m_panelUserDetailInfo);
                objChild.SendMessage("ChangeUserScoreInfo", m_userScoreInfo);
            }
        }
    }

    // 버튼 클릭되는 경우.
    void OnEventClick(GameObject eventOwner )
    {
        // The event owner's name selects the action, and other names are ignored.
        switch (eventOwner.name)
        {
            case "Sprite_KakaoBG": ShowUserInfo(); break;
            case "Button_StarSend":
            {
                // On the player's own row the prompt offers to flip reception: the deny message
                // when messages are accepted now, and the reception message otherwise.
                if (Global.PlayerInfo.UserID == m_userScoreInfo.score.Id)
                {
                    eMessage msgNum = eMessage.MSG_StarSendReception;
                    if (Global.PlayerInfo.AcceptableMsg)
                    {
                        msgNum = eMessage.MSG_StarSendReceptionDeny;
                    }

                    CommonMessageBox.Get.SendMsg(msgNum, CommonMessageBox.MessageType.Message_OK_NO,
                        OnResultAcceptableMsg);

                }
                else
                {
                    // For a friend the message is formatted with the friend's name, and no box is
                    // shown if the message entry is missing.
                    QDataMessage data = QGameDataMgr.Get.FindMessage((int)eMessage.MSG_StarSend);
                    if (null != data)
                    {
                        string strText = string.Format(data.Context, m_userScoreInfo.friend.szName);
                        CommonMessageBox.Get.SendMsg(strText, CommonMessageBox.MessageType.Message_OK_NO,
                            OnResultSendStar);
                    }
                }
            }
            break;
        }
    }

    public void OnResultAcceptableMsg(bool bYes)
    {
        if (true == bYes)
        {
            REQ_OPTION send = new REQ_OPTION();
            send.userid = Global.PlayerInfo.UserID;
            send.accesstoken = Global.AccountInfo.AccessToken;
            // Only acceptmsg is flipped, and acceptgroup is sent again unchanged.
            send.acceptmsg = !Global.PlayerInfo.AcceptableMsg;
            send.acceptgroup = Global.PlayerInfo.AcceptableGroup;

            QUseNetworkHelper.Get.SendOption(send);
        }
    }

    public void OnResultSendStar(bool bYes)
    {
        if (true == bYes)
        {
            REQ_SEND_STAR send = new REQ_SEND_STAR();
            send.userid = Global.PlayerInfo.UserID;
            send.accesstoken = Global.AccountInfo.AccessToken;
            // The target is this row's friend ID, with proud set to false.
            send.friendid = m_userScoreInfo.friend.FriendID;
            send.proud = false;

            QUseNetworkHelper.Get.SendSendStar(send);
        }
    }

    // UI가 가지고 있는 유져 정보 리턴.
    public UserScoreInfo GetInfo()
    {
        return m_userScoreInfo;
    }
}
