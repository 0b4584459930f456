/*
 * Shows the player's current title, bonus percentage and level, plus the next distinct title,
 * recomputed on every OnGUI call. The next entry is found by stepping level numbers upward from
 * the current LV until an entry's name differs or no entry exists. When no entry exists, the three
 * next-level labels read "FULL". Clicking an object named "Close_Button" hides the panel.
 */
using UnityEngine;


public class ChenghaoPanel : MonoBehaviour {

    public CommonMessageBox m_MessageBox;

    public UILabel m_dangqian;
    public UILabel m_jiacheng;
    public UILabel m_dengji;
    public UILabel m_dangqian1;
    public UILabel m_jiacheng1;
    public UILabel m_dengji1;
    void OnGUI()
    {
        QDataGaodaLevel leveldata = QGameDataMgr.Get.FindLevelChenghao(Global.PlayerInfo.level);
        int leve = leveldata.LV;
        m_dangqian.text = leveldata.name;
        m_jiacheng.text = leveldata.Addition.ToString() + "%";
        m_dengji.text = leve.ToString();

        QDataGaodaLevel nextLevelData = null;
        int next = leve+1;
        // For example, if levels 5 to 7 share a name and the player is at 5, the loop checks 6 and
        // 7, stops at 8 and shows level 8's data.
        while (true)
        {
            nextLevelData = QGameDataMgr.Get.FindLevelChenghao(next);
            if (nextLevelData == null)
            {
                break;
            }
            if (nextLevelData.name != leveldata.name)
            {
                break;
            }
            next++;
        }
        if (nextLevelData!=null)
        {
            m_dangqian1.text = nextLevelData.name.ToString();
            m_jiacheng1.text = nextLevelData.Addition.ToString() + "%";
            m_dengji1.text = nextLevelData.LV.ToString();
        }
        else
        {
            m_dangqian1.text ="FULL";
            m_jiacheng1.text ="FULL";
            m_dengji1.text ="FULL";
        }
    }
	// Use this for initialization
	void Start () {
    }
    void CloseSetupPanel()
    {
        NGUITools.SetActive(gameObject, false);
    }

    void OnEventClick(GameObject sendObj)
    {
        switch (sendObj.name)
        {
            case "Close_Button":
                {
                    CloseSetupPanel();
                }
                break;
            default:
                {
                    Debug.Log("not find res name : " + sendObj.name);
                }
                break;

        }

    }
}
