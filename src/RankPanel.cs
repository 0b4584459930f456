/*
 * Hosts the rank window's tabs, a this-week ranking list and a player-record view, switched by
 * checkbox activation. Awake wires each tab to its data source. Start builds seven achievement
 * rows and fills the level and title labels, and Update forwards each frame to whichever tab is
 * active. The this-week list fetches rows from RankScoreMgr through OnItemUpdateByThisweek, which
 * reports missing data so the grid can drop that row.
 */
using UnityEngine;

public class RankPanel : MonoBehaviour
{
    public GameObject m_infoThisweekRank;
    public RankTabInfo m_infoThisweekList;
    public RecordTabInfo m_infoPlayerRecord;
    [SerializeField] private UILabel chenghao;
    [SerializeField] private UILabel level;

    //----------------------
    private RankTabBase m_activeTabInfo;
    private string m_currentTabName;
	private string chenghaoZifu;
	private string levelZifu;

    void Awake()
    {
        //record
        m_infoPlayerRecord.Init(RankRecordHelper.Get.PlayerRecordUpdate);
        //this week
        if (null != m_infoThisweekList)
        {
            m_infoThisweekList.Init(RankScoreMgr.Get.SortByThisweek, OnItemUpdateByThisweek);
        }
        
    }//Awake()

    // Use this for initialization
    void Start()
    {
        // The labels' authored text is saved as a prefix, and the level number and title are
        // appended to it below.
        chenghaoZifu = chenghao.text;
        levelZifu = level.text;

        for (int i = 0; i < 7; ++i)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/PlayerChengJiuItem"));
            obj.transform.parent = m_infoThisweekRank.transform.FindChild("ScrollGrid");
            obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
            Vector3 pos = obj.gameObject.transform.localPosition;
            pos.z = -1.0f;
            obj.gameObject.transform.localPosition = pos;
            // The seven rows get ItemType values 1 to 7 and a local z of -1 under the ScrollGrid
            // child.
            obj.GetComponent<ChengJiuItem>().ItemType = i + 1;
        }

        QDataGaodaLevel designationData = QGameDataMgr.Get.FindLevelChenghao(Global.PlayerInfo.level);
        level.text = levelZifu + designationData.LV.ToString();
        chenghao.text = chenghaoZifu + designationData.name;
    }//Start()

    //----------------------
    //이번 주랭킹
    private bool OnItemUpdateByThisweek(int index, GameObject itemObj)
    {
        // Returning false for an index past the ranking list, or for an item without the row
        // script, makes the grid helper return that item to its pool.
        UserScoreInfo info = RankScoreMgr.Get.GetAt(index);
        ThisweekRankItemScript script = itemObj.GetComponent<ThisweekRankItemScript>();
        if (null == info || null == script)
        {
            return false;
        }

        script.ChangeInfo(info);
        return true;
    }//OnItemUpdateByThisweek()

    //----------------------
    //혈맹랭킹 초기화
    private bool OnItemUpdateByParty(int index, GameObject itemObj)
    {
        UserScoreInfo info = RankScoreMgr.Get.GetAt(index);
        if (info == null)
        {
            return false;
        }

        // Entries with a null or empty group name are rejected, matching the entries that
        // SortByPartyRank leaves unnumbered.
        if (info.score.GroupName == null)
        {
            return false;
        }

        if (info.score.GroupName.Length == 0)
        {
            return false;
        }

        PartyRankItemScript script = itemObj.GetComponent<PartyRankItemScript>();
        if (null == script)
        {
            return false;
        }

        script.ChangeInfo(info);
        return true;
    }//OnItemUpdateByParty()

    //----------------------
    //이벤트 처리
    //----------------------
    private bool OnEventClick(GameObject ownerObj)
    {

        return true;
    }//OnEventClick()


    private void OnActivate(bool isSelect)
    {
        if (isSelect && null != UICheckbox.current)
        {
            OnTabChange(UICheckbox.current.name);
        }
    }//OnActivate()

    private void OnTabActive()
    {
        // Re-applies the last selected tab name, which shows the same tab again.
        OnTabChange(m_currentTabName);
    }//OnTabActive()

    private void OnTabChange(string tabName)
    {
        m_currentTabName = tabName;

        // All tab views are hidden first, then only the matched one is shown. An unrecognized tab
        // name keeps the previous active tab and shows it again.
        NGUITools.SetActive(m_infoThisweekRank, false);
        m_infoPlayerRecord.Hide();
        if (null != m_infoThisweekList)
        {
            m_infoThisweekList.Hide();
        }
        switch (m_currentTabName)
        {
            case "Checkbox_ThisweekRank":
                {
                    m_activeTabInfo = m_infoThisweekList;
                    NGUITools.SetActive(m_infoThisweekRank, true);
                } break;
            case "Checkbox_PlayerRecord":
                {
                    m_activeTabInfo = m_infoPlayerRecord;
                } break;
            default:
                break;
        }//switch
        if (m_activeTabInfo != null)
        {
            m_activeTabInfo.Show();
        }
    }//OnTabChange()

    void Update()
    {
        if (m_activeTabInfo != null)
        {
            m_activeTabInfo.Update();
        }//if
    }

    public void UpdateThisweekInfo(string friendID)
    {
        // 이번 주 탭이 열려 있으면 다시 정렬해서 갱신.
        if (m_activeTabInfo != null && m_activeTabInfo == m_infoThisweekList)
        {
            m_activeTabInfo.Show();
        }
    }//UpdateThisweekInfo()
    
}//RankPanel class
