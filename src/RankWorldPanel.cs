/*
 * Shows the local, regional and world ranking tables in a fixed set of row widgets and lets the
 * player claim a regional or world rank reward. Checkbox activation picks the tab and fills the
 * rows from RankDataManager. Each frame, Update shows the claim button only when the current tab's
 * awarded flag is set, and claiming clears that flag and grants up to four reward items.
 */
using UnityEngine;

public class RankWorldPanel : MonoBehaviour
{
    [SerializeField] PlayerRankItem[] items;
	[SerializeField] private UIButtonMessage sendObj;

    /// <summary>
    /// The region tab is the starting value, so the claim button follows the region flag until a
    /// tab is chosen.
    /// </summary>
    private string tabLabel = "Checkbox_Region";

    void Start()
    {
        cleanItem();
    }

    private void cleanItem()
    {
        foreach (PlayerRankItem i in items)
        {
            i.clean();
        }
    }

    void Update()
    {
        bool isVisible = false;
        switch (tabLabel)
        {
            // The local tab never shows the claim button.
            case "Checkbox_Local":
                isVisible = false;
                break;
            case "Checkbox_Region":
                isVisible = Global.PlayerInfo.RankProvinceAwarded;
                break;
            case "Checkbox_World":
                isVisible = Global.PlayerInfo.RankWorldAwarded;
                break;
            default:
                break;
        }

		sendObj.gameObject.SetActive(isVisible);

    }

    private void CloseSetupPanel()
    {
        NGUITools.SetActive(gameObject, false);
    }

    private void OnEventClick(GameObject sendObj)
    {
        switch (sendObj.name)
        {
            case "Close_Button":
                CloseSetupPanel();
                break;
			case "GetedAward_Button":
				GetAward();
				break;
            
            default:
                break;
        }
    }

	private void GetAward(){
        QDataRankAward rankAward = null;

        if (tabLabel == "Checkbox_Region"){
		    rankAward = QGameDataMgr.Get.FindRankDiqu(Global.PlayerInfo.RankProvince);
		    // Clearing the flag hides the claim button on the next Update.
		    Global.PlayerInfo.RankProvinceAwarded = false;
        }
        else if (tabLabel == "Checkbox_World"){
            rankAward = QGameDataMgr.Get.FindRankWorld(Global.PlayerInfo.RankWorld);
            Global.PlayerInfo.RankWorldAwarded = false;
        }else{
            return;
        }

        // Each of the four reward slots goes through addItem, which ignores slots with an ID of 0
        // or less.
        addItem(rankAward.ItemID1, rankAward.number1);
        addItem(rankAward.ItemID2, rankAward.number2);
        addItem(rankAward.ItemID3, rankAward.number3);
        addItem(rankAward.ItemID4, rankAward.number4);
 
        QUseNetworkHelper.Get.BottomUIUpdate();
    }

    private void addItem(int id, int num)
    {
        // Item 116 is added to the player's Core count instead of through GetItem. Other positive
        // IDs call GetItem once per unit, so a count of 3 means three calls.
        if (id == 116)//绝地水晶
        {
            Global.PlayerInfo.Core += num;
        }
        else if (id > 0)
        {
            for (int i = 0; i < num; i++)
                BuyItemManager.Instance.GetItem(id);
        }
    }

    private void OnActivate(bool isSelect)
    {
        if (isSelect && null != UICheckbox.current)
        {
            OnTabChange(UICheckbox.current.name);
        }
    }

    private void OnTabChange(string tabName)
    {
        tabLabel = tabName;
        Debug.LogError(tabName);
        RankInfo[] ranks = null;
        if (tabName == "Checkbox_Local")
        {
            ranks = RankDataManager.Get.localRanks;
        }
        else if (tabName == "Checkbox_Region")
        {
            ranks = RankDataManager.Get.regionRanks;
        }
        else if (tabName == "Checkbox_World")
        {
            ranks = RankDataManager.Get.worldRanks;
        }
        // All rows are cleared first, then row i shows rank i + 1. Rank entries that are null or
        // have an empty name leave their row blank.
        cleanItem();

        if (null != ranks)
        {
            for (int i = 0; i < ranks.Length; ++i)
            {
                RankInfo ri = ranks[i];
                if (ri != null)
                {
                    if (ri.name != string.Empty)
                    {
                        items[i].setData(i + 1, ri.name, ri.jifen,ri.role_id);
                    }
                }
            }
        }
    }
}
