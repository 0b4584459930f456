/*
 * Builds and refreshes the player and party record lists shown in a grid. On a call with an empty
 * grid it creates one row per statistic from the item prefab, with captions looked up as UI text.
 * On later calls the grid already has children, so it only calls Refresh on each existing row and
 * does not read the values again. The singleton is created lazily and holds no state of its own.
 */
using UnityEngine;

public class RankRecordHelper 
{
    // 하위 클래스에서 인스턴스 접근 불가.
    static private RankRecordHelper m_instance = null;
    /// <summary>
    /// Created on first access, and Init runs once before the instance is handed out.
    /// </summary>
    static public RankRecordHelper Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RankRecordHelper();
                m_instance.Init();
            }

            return m_instance;
        }
    }

    // 초기화.
    private void Init()
    {
    }

    public void PlayerRecordUpdate(GameObject rootGrid, GameObject itemPrefeb)
    {
        // A grid that already has children means the rows were built earlier, so only their
        // visibility state is reapplied and changed statistics do not appear until the grid is
        // emptied.
        if (rootGrid.transform.childCount != 0)
        {
			for (int i = 0; i < rootGrid.transform.childCount; i++)
            {
                GameObject obj = rootGrid.transform.GetChild(i).gameObject;
                PlayerRecordItemScript scriptItem = obj.GetComponent<PlayerRecordItemScript>();
                if (null != scriptItem)
                {
                    scriptItem.Refresh();
                }
            }
        }
        else
        {
            PlayerInfo playerInfo = Global.PlayerInfo;

            // The longest game time is read from PlayerPrefs as text in seconds and stays 0 if the
            // key is missing or empty, while float.Parse throws if the stored text is not a
            // number.
            float gameTime = 0;
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString("maxGameTime")))
            {
                gameTime = float.Parse(PlayerPrefs.GetString("maxGameTime"));
            }


            QDataUIText dataText = QGameDataMgr.Get.FindUIText(eUIText.MSG_Timer);
            if(null != dataText)
            {
				// Whole hours and leftover minutes go into the timer format text. For example,
				// 7385 seconds gives hour 2 and min 3, and the remaining 5 seconds are dropped.
				int hour = (int)gameTime / 3600;
				int min = ((int)gameTime % 3600) / 60;
                
                string strText = string.Format(dataText.Context, hour, min);
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_TotalPlayTime), strText);
            }
            else
            {
                // Without the format text the raw seconds are shown instead.
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_TotalPlayTime), gameTime.ToString());
            }
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_TotalFlyingCounter), playerInfo.TotalPlayCount.ToString());
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_TotalTakeCore), playerInfo.TotalCore.ToString());
    
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_TotalDestroyCounter), playerInfo.TotalKill.ToString());
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_TotalDestroyBossCounter), playerInfo.TotalBossKill.ToString());
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_BestScore), playerInfo.HighScore.ToString());
            // The AddRecordItem overload chosen here depends on the type of HighScoreFlight, and
            // an int selects the row that shows a plane icon.
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_BestScorePlane), playerInfo.HighScoreFlight);
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_BestDestroyCounter), playerInfo.HighKill.ToString());
            AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_BossDestroyBossCounter), playerInfo.HighBossKill.ToString());
            
    
        }
    }

    public void PartyRecordUpdate(GameObject rootGrid, GameObject itemPrefeb)
    {
        // Party rows are refreshed the same way. Without group data nothing is added and the grid
        // stays empty, so the next call tries to build it again.
        if (rootGrid.transform.childCount != 0)
        {
			for (int i = 0; i < rootGrid.transform.childCount; i++)
            {
                GameObject obj = rootGrid.transform.GetChild(i).gameObject;
                PlayerRecordItemScript scriptItem = obj.GetComponent<PlayerRecordItemScript>();
                if (null != scriptItem)
                {
                    scriptItem.Refresh();
                }
            }
        }
        else
        {
			if (null != Global.GroupInfo.groupData)
            {
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationName), Global.GroupInfo.groupData.Name);
    
                // The text of MSG_FormationCreationDate serves as the format string for
                // CreateDate, while the row caption comes from a separate entry.
                QDataUIText dataText = QGameDataMgr.Get.FindUIText(eUIText.MSG_FormationCreationDate);
                if (null != dataText)
                {
                    AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationCreationDateText),
                        Global.GroupInfo.groupData.CreateDate.ToString(dataText.Context));
                }
                else
                {
                    AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationCreationDateText), Global.GroupInfo.groupData.CreateDate.ToString());
                }
                
    
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationThisWeekBestScore), Global.GroupInfo.groupData.WeekHighScore.ToString());
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationWarCounter), Global.GroupInfo.groupData.PlayCount.ToString());
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationRecord), Global.GroupInfo.groupData.WinScore.ToString());
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationBestScore), Global.GroupInfo.groupData.HighScore.ToString());
                AddRecordItem(rootGrid, itemPrefeb, FindUiText(eUIText.MSG_FormationBossDestroyBossCounter), Global.GroupInfo.groupData.BossKillCount.ToString());
            }
        }
    }

    // 콘텍스트 얻어 오기.
    private string FindUiText(eUIText enumValue)
    {
        // A missing text entry gives an empty caption instead of null.
        QDataUIText data = QGameDataMgr.Get.FindUIText(enumValue);
        if (null == data) return string.Empty;

        return data.Context;
    }

    /// <summary>
    /// Creates a child of the grid from the prefab. A clone without PlayerRecordItemScript is
    /// destroyed and null is returned, so callers skip that row.
    /// </summary>
    private PlayerRecordItemScript AddItem(GameObject rootGrid, GameObject itemPrefeb)
    {
        GameObject itemObj = NGUITools.AddChild(rootGrid, itemPrefeb);
        if (null == itemObj) return null;

        PlayerRecordItemScript scriptItem = itemObj.GetComponent<PlayerRecordItemScript>();
        if (null == scriptItem)
        {
            GameObject.Destroy(itemObj);

            return null;
        }

        return scriptItem;
    }

    private void AddRecordItem(GameObject rootGrid, GameObject itemPrefeb, string strName, string strValue)
    {
        PlayerRecordItemScript script = AddItem(rootGrid, itemPrefeb);
        // Unity's bool conversion also treats a destroyed component as false.
        if (script)
        {
            script.ChangeInfo(strName, strValue);
        }
    }

    private void AddRecordItem(GameObject rootGrid, GameObject itemPrefeb, string strName, int flightID)
    {
        PlayerRecordItemScript script = AddItem(rootGrid, itemPrefeb);
        if (script)
        {
            script.ChangeInfo(strName, flightID);
        }
    }
}
