/*
 * Displays one row of a last-week ranking list: rank, name, last-week score, a plane icon and a
 * profile photo for one UserScoreInfo. Awake looks up child widgets by their object names, and
 * ChangeInfo fills them. Update keeps polling until the photo is marked downloaded, then applies
 * it once. Clicking the photo background spawns a detail panel and hands it the same score info.
 */
using UnityEngine;

public class LastWeekUserItemScript : MonoBehaviour
{
    public string m_userBG;
    public string m_selfBG;
    public GameObject m_panelUserDetailInfo;
    //----------------------
    private UISprite m_bg;
    private UISprite m_flightImage;
    private UILabel m_labelName;
    private UILabel m_labelRank;
    private UILabel m_labelScore;
    private UITexture m_kakaoImage;

    //데이타
    private UserScoreInfo m_userScoreInfo;

    //잡다한 것들
	private bool m_isUpdateKakaoImage = false;//카카오 이미지가 업데이트되었는지 체크

    void Awake()
    {
        // Child widgets are matched by exact object name; a child with any other name leaves its
        // field null, and later assignments through that field throw.
        UILabel[] labels = GetComponentsInChildren<UILabel>();
        foreach (UILabel l in labels)
        {
            switch (l.name)
            {
                case "Label_Name": m_labelName = l; break;
                case "Label_Rank": m_labelRank = l; break;
                case "Label_Score": m_labelScore = l; break;
                default:
                    break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        foreach (UISprite s in sprites)
        {
            switch (s.name)
            {
                case "Sprite_PlaneImg":
                    m_flightImage = s;
                    break;
                case "Sprite_Background":
                    m_bg = s;
                    break;
                default:
                    break;
            }
        }

        UITexture[] textures = GetComponentsInChildren<UITexture>();
        foreach (UITexture t in textures)    
        {
            switch (t.name)
            {
                case "Texture_KakaoImg":
                    m_kakaoImage = t;
                    break;
                default:
                    break;
            }
        }
    }

	void Update ()
	{
		// Polling starts only after ChangeInfo supplies data. It stops once a downloaded image has
		// been applied, because ChangeKakaoImage then sets the flag to true.
		if (m_userScoreInfo != null && 
            m_isUpdateKakaoImage == false)
		{
            // This check identifies the player's row by friend ID, while ChangeInfo uses the score
            // ID.
            if (m_userScoreInfo.friend.FriendID == Global.PlayerInfo.UserID)
            {
                if (Global.PlayerInfo.DownloadPhoto)
                {
                    ChangeKakaoImage(Global.PlayerInfo.Photo,true);
                }
            }
            else if (m_userScoreInfo.friend.bDownloadImage)
            {
				ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage,true);
            }//if
		}//if
	}//Update()


    //카카오 이미지 관련
    private void ChangeKakaoImage(Texture newImage,bool isUpdate)
    {
        // The flag records whether the applied texture is the downloaded one; false keeps Update
        // polling for a later download.
        m_isUpdateKakaoImage = isUpdate;
        m_kakaoImage.material = null;
        m_kakaoImage.mainTexture = newImage;
    }//ChangeKakaoImage()

    //정보 처리
    public void ChangeInfo(UserScoreInfo info)
    {
        m_userScoreInfo = info;
        m_labelRank.text = info.friend.nRanking.ToString();
        m_labelName.text = info.friend.szName;
        m_labelScore.text = info.score.LastRecentScore.ToString();
        ChangeFlightImage(info.score.LastRecentScoreFlightID);
        // The player's own row gets the self background sprite, and every other row gets the user
        // background.
        if (Global.PlayerInfo.UserID == info.score.Id)
        {
            m_bg.spriteName = m_selfBG;
            // Either way the current photo is shown at once; passing false when it is not yet
            // downloaded lets Update swap in the downloaded image later.
            if (Global.PlayerInfo.DownloadPhoto)
            {
                ChangeKakaoImage(Global.PlayerInfo.Photo,true);
            }else{
                ChangeKakaoImage(Global.PlayerInfo.Photo,false);
            }
        }
        else
        {
            m_bg.spriteName = m_userBG;
            if (m_userScoreInfo.friend.bDownloadImage)
            {
                ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage,true);
            }else{
                ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage,false);
            }
        }
    }//ChangeInfo()


    private void ChangeFlightImage(int flightID)
    {
        QDataPlaneAbility planeAbil = QGameDataMgr.Get.FindPlaneAbilityData(flightID);
        if (planeAbil != null)
        {
            m_flightImage.spriteName = planeAbil.Icon_Resource;
        }
        else
        {
            // When no plane ability matches the ID, the fallback sprite is used and resized to its
            // native pixel size; a found icon keeps the widget's current size.
            m_flightImage.spriteName = "NOTPLANE";
            m_flightImage.MakePixelPerfect();
        }
    }


    //이벤트 처리
    private void ShowUserInfo()
    {
        if (null != m_panelUserDetailInfo)
        {
            GameObject commonObj = GameObject.FindWithTag("CommonPanel");
            if (null != commonObj)
            {
                // The detail panel is instantiated as a child of the object tagged CommonPanel and
                // receives this row's score info through ChangeUserScoreInfo. Nothing happens if
                // either the prefab or that object is missing.
                GameObject panel = NGUITools.AddChild(commonObj, m_panelUserDetailInfo);
                panel.SendMessage("ChangeUserScoreInfo", m_userScoreInfo);
            }
        }//if
    }//ShowUserInfo()

    private void OnEventClick(GameObject eventOwner)
    {
        // Only a click from the object named Sprite_KakaoBG opens the detail panel; other senders
        // are ignored.
        switch (eventOwner.name)
        {
            case "Sprite_KakaoBG":
                ShowUserInfo();
                break;
            default:
                break;
        }//switch
    }//OnEventClick()

}//LastWeekUserItemScript class
