/*
 * Shows one party ranking row. Awake finds the child label and texture widgets by their object
 * names, and ChangeInfo later fills them from a UserScoreInfo. ChangeInfo must run after Awake,
 * since it writes to those widgets without null checks.
 */
using UnityEngine;

public class PartyRankItemScript : MonoBehaviour
{
    // 텍스트 오브젝트.
    private UILabel m_labelRank;
    private UITexture m_kakaoImage;
    private UILabel m_labelUserName;
    private UILabel m_labelPartyName;
    private UILabel m_labelScore;

    // 유져 스코어 정보.
    private UserScoreInfo m_userScoreInfo;          // 유져의 스코어 정보.

    // Use this for initialization
    void Awake()
    {
        // Children whose names match no case are ignored, and if two share a name the one found
        // last is kept.
        UILabel[] labels = GetComponentsInChildren<UILabel>();
        foreach(UILabel label in labels)
        {
            switch(label.name)
            {
                case "Label_Name": m_labelUserName = label; break;
                case "Label_PartyName": m_labelPartyName = label; break;
                case "Label_Rank": m_labelRank = label; break;
                case "Label_Score": m_labelScore = label; break;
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
    }

    // Update is called once per frame
    void Update()
    {
	}

    public void ChangeInfo(UserScoreInfo info)
    {
        m_userScoreInfo = info;

        // Rank and user name come from the friend part of the info, while party name and weekly
        // high score come from the score part.
        m_labelRank.text = m_userScoreInfo.friend.nRanking.ToString();

        m_labelUserName.text = m_userScoreInfo.friend.szName;
        m_labelPartyName.text = m_userScoreInfo.score.GroupName;
        m_labelScore.text = m_userScoreInfo.score.GroupWeekHighScore.ToString();

        m_kakaoImage.mainTexture = m_userScoreInfo.friend.KakaoImage;
    }
}
