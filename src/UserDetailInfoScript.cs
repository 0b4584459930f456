/*
 * Fills a popup with one user's name, weekly and best scores, plane icon and profile photo. The
 * ranking row spawns it and sends ChangeUserScoreInfo by message, and by then Awake has bound the
 * child widgets by name. Update then swaps in the photo once its download flag is set, and
 * OnCloseButtonClick destroys the popup.
 */
using UnityEngine;

public class UserDetailInfoScript : MonoBehaviour
{
    // 텍스트 오브젝트.
    private UILabel m_labelName;
    private UITexture m_kakaoImage;
    private UISprite m_flightImage;
    private UILabel m_labelThisweekHighScore;
    private UILabel m_labelBestScore;

    // 유져 스코어 정보.
    private UserScoreInfo m_userScoreInfo;          // 유져의 스코어 정보.

    // 카카오 이미지 업데이트 여부.
    private bool m_isUpdateKakaoImage = false;

    // Use this for initialization
    void Awake()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>();
        foreach (UILabel label in labels)
        {
            switch (label.name)
            {
                // ChangeUserScoreInfo needs the three labels, the plane sprite and the photo
                // texture to be found here.
                case "Label_Name": m_labelName = label; break;
                case "Label_Thisweek_HighScore": m_labelThisweekHighScore = label; break;
                case "Label_BestScore": m_labelBestScore = label; break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprites)
        {
            switch (sprite.name)
            {
                case "Sprite_PlaneImage": m_flightImage = sprite; break;
            }
        }

        UITexture[] textures = GetComponentsInChildren<UITexture>();
        foreach (UITexture texture in textures)
        {
            switch (texture.name)
            {
                case "Texture_KakaoImg":
                    m_kakaoImage = texture;
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polling stops once a photo has been applied with the update flag set.
        if (m_userScoreInfo != null)
        {
            // 이미지 업데이트.
            if (false == m_isUpdateKakaoImage)
            {
                // The local player's photo comes from PlayerInfo, and other users' photos come
                // from the friend entry.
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

    // 카카오 이미지 변경.
    private void ChangeKakaoImage(Texture newImage, bool isUpdate)
    {
        // A true flag ends the per-frame polling in Update, and false keeps it going.
        m_isUpdateKakaoImage = isUpdate;

        m_kakaoImage.material = null;
        m_kakaoImage.mainTexture = newImage;
    }

    // 비행기 이미지 변경.
    private void ChangeFlightImage(int flightID)
    {
        QDataPlaneAbility data = QGameDataMgr.Get.FindPlaneAbilityData(flightID);
        if (null != data)
        {
            m_flightImage.spriteName = data.Icon_Resource;
        }
        else
        {
            // An unknown flight ID falls back to the NOTPLANE sprite at its native pixel size.
            m_flightImage.spriteName = "NOTPLANE";
            m_flightImage.MakePixelPerfect();
        }
    }

    // 정보 변경하기.
    void ChangeUserScoreInfo(UserScoreInfo userScoreInfo)
    {
        m_userScoreInfo = userScoreInfo;
        m_labelName.text = userScoreInfo.friend.szName;
        // The weekly label takes RecentScore, and the best label takes HighScore.
        m_labelThisweekHighScore.text = userScoreInfo.score.RecentScore.ToString();
        m_labelBestScore.text = userScoreInfo.score.HighScore.ToString();

        ChangeFlightImage(userScoreInfo.score.HighScoreFlightID);

        // The own-user check here uses score.Id, while Update compares friend.FriendID.
        if (Global.PlayerInfo.UserID == m_userScoreInfo.score.Id)
        {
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
        else if (m_userScoreInfo.friend.bDownloadImage)
        {
            ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage, true);
        }
        else
        {
            ChangeKakaoImage(m_userScoreInfo.friend.KakaoImage, false);
        }

        // Moves the popup to a fixed local position under its parent after the data is filled in.
        transform.localPosition = new Vector3(0.5f, 0.5f, -300.0f);
    }

    // 버튼 클릭되는 경우.
    void OnEventClick( GameObject eventOwner )
    {
    }

    // 버튼 닫기.
    void OnCloseButtonClick()
    {
        // Destroying the whole object removes the popup, and the ranking row spawns a new one on
        // its next click.
        Destroy(gameObject);
    }
}
