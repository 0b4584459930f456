/*
 * Pushes a friend's changed weekly rank info to the UI. When the ID is the local player's own,
 * RankScoreMgr first updates the player data, and then the RankPanel found by tag, if there is
 * one, updates its list.
 */
using UnityEngine;

public class RankUiUpdateMgr
{
    // 하위 클래스에서 인스턴스 접근 불가.
    static private RankUiUpdateMgr m_instance = null;
    static public RankUiUpdateMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RankUiUpdateMgr();
                m_instance.Init();
            }

            return m_instance;
        }
    }

    // 초기화.
    private void Init()
	{
	}

    // UI 리스트 업데이트.
    public void UpdateThisweekInfo(string friendID)
    {
        // 자기 정보 변경이면 자기정보 업데이트.
        if(Global.PlayerInfo.UserID == friendID)
        {
            RankScoreMgr.Get.UpdatePlayerInfo();
        }

        // If there is no panel or no component, nothing is updated.
        GameObject objPanel = GameObject.FindWithTag("RankPanel");
        if (null != objPanel)
        {
            RankPanel rankPanel = objPanel.GetComponent<RankPanel>();
            if (null != rankPanel)
            {
                rankPanel.UpdateThisweekInfo(friendID);
            }
        }
    }
}
