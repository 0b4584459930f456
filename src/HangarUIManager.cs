/*
 * Tracks whether main or sub planes are on view. Each view switch, grid choice and successful
 * unlock ends in UpdateUI. UpdateUI redraws the shown plane and sets the buy/upgrade button from
 * the lock state of the current plane of that view. Grid clicks change PlayerInfo.CurrentMainShip
 * or CurrentSub. The buy button checks the price, then either pays through MoneyUtils or finishes
 * the unlock at once. The upgrade button opens the parts panel of the view and can move the
 * tutorial on.
 */
using UnityEngine;

/// <summary>
/// The hangar screen: the big plane view or the plane grid (main or sub planes), the plane shown, the
/// buy / upgrade buttons and the two upgrade panels. A grid item's name is the plane's Idx; choosing a
/// locked plane offers to unlock it, which costs core or crystals, or money through MoneyUtils.
/// </summary>
public class HangarUIManager : MonoBehaviour
{
    public enum UI_PLANETYPE
    {
        MAINPLANE,
        SUBPLANE,
    }

    public GameObject m_MainPlaneArea;
    public GameObject m_PlaneAreaSmall;
    public GameObject m_Texture;
    public GameObject m_MainPlaneGrid;
    public GameObject m_SubPlaneGrid;
    public GameObject UpgradePanel;
    public GameObject SubUpgradePanel;
    public HangarPlaneShow m_PlaneShow;
    public Event_BuyAndUpgrade m_BuyAndUpgrade;

    UI_PLANETYPE m_ViewType = UI_PLANETYPE.MAINPLANE;

    private static HangarUIManager m_instance = null;
    public static HangarUIManager Get
    {
        get
        {
            // Falls back to a scene search when Awake has not run yet, and gives null when the
            // scene has no such component.
            if (null == m_instance)
                m_instance = FindObjectOfType(typeof(HangarUIManager)) as HangarUIManager;
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    bool IsCurrentLocked()
    {
        // In the sub view, having no current sub counts as not locked, so the button shows
        // Upgrade.
        if (m_ViewType == UI_PLANETYPE.SUBPLANE)
            return Global.PlayerInfo.CurrentSub != null && Global.PlayerInfo.CurrentSub.IsLocked;
        return Global.PlayerInfo.CurrentMainShip.IsLocked;
    }

    public void UpdateUI()
    {
        if (null != m_PlaneShow)
            m_PlaneShow.ToShowMyPlane();
        if (null != m_BuyAndUpgrade)
            m_BuyAndUpgrade._ButtonType = IsCurrentLocked() ? Event_BuyAndUpgrade.BuyAndUpgrade.Type_Buy : Event_BuyAndUpgrade.BuyAndUpgrade.Type_Upgrade;
    }

    public void HidePlaneGrid()
    {
        NGUITools.SetActive(m_MainPlaneGrid, false);
        NGUITools.SetActive(m_SubPlaneGrid, false);
    }

    public void ViewChangeMain()
    {
        m_ViewType = UI_PLANETYPE.MAINPLANE;
        NGUITools.SetActive(m_SubPlaneGrid, false);
        NGUITools.SetActive(m_MainPlaneGrid, true);
        UpdateUI();
    }

    public void ViewChangeSub()
    {
        m_ViewType = UI_PLANETYPE.SUBPLANE;
        NGUITools.SetActive(m_MainPlaneGrid, false);
        NGUITools.SetActive(m_SubPlaneGrid, true);
        UpdateUI();
    }

    public void MainUpgradePanelOnOff(bool isOn)
    {
        UpgradePanel.GetComponent<PartsUpgradePanel>()._IsVisible = isOn;
    }

    public void SubUpgradePanelOnOff(bool isOn)
    {
        SubUpgradePanel.GetComponent<SubPartsUpgradePanel>()._IsVisible = isOn;
    }

    // grid item clicked (UIButtonMessage): the item's name is the plane's Idx
    void OnMainPlaneSelect(GameObject item)
    {
        // The item's name is parsed as a ship Idx. For example, an item named "3" selects the main
        // ship whose Idx is 3, and a name that is not a number throws FormatException.
        Global.PlayerInfo.CurrentMainShip = Global.PlayerInfo.Inventory.FindMainShip(int.Parse(item.name));
        UpdateUI();
    }

    void OnSubPlaneSelect(GameObject item)
    {
        Global.PlayerInfo.CurrentSub = Global.PlayerInfo.Inventory.FindSubShip(int.Parse(item.name));
        UpdateUI();
    }

    // the buy button: unlock the plane chosen
    void OnBuyClick()
    {
        PlayerInfo player = Global.PlayerInfo;
        if (m_ViewType == UI_PLANETYPE.SUBPLANE)
        {
            SubShipInfo sub = player.CurrentSub;
            // Does nothing when no sub is chosen, the sub is already unlocked, or CanPay refuses
            // its buy type and price.
            if (null == sub || !sub.IsLocked || !QUseNetworkHelper.CanPay(sub.Detail.BuyType, sub.Detail.Price))
                return;
            // When BuySubPlane returns true, the unlock goes through MoneyUtils with a label built
            // from Idx and price, such as "Sub2xRMB300" for Idx 2 at 300. When it returns false,
            // the success path runs at once with no response.
            if (BuyItemManager.Instance.BuySubPlane(sub.Id))
                MoneyUtils.unlockSub(sub.Idx, sub.Detail.Price, OnUnlockSub, new RES_UNLOCK_SUB(), "Sub" + sub.Idx + "xRMB" + sub.Detail.Price);
            else
                OnUnlockSub(true, null);
        }
        else
        {
            MainShipInfo main = player.CurrentMainShip;
            // Main ships are checked and paid with UnLockPrice, not Price.
            if (!main.IsLocked || !QUseNetworkHelper.CanPay(main.Detail.BuyType, main.Detail.UnLockPrice))
                return;
            if (BuyItemManager.Instance.BuyMainPlane(main.Id))
                MoneyUtils.unlockMain(main.Idx, main.Detail.UnLockPrice, OnUnlockMain, new RES_UNLOCK_MAIN(), "Main" + main.Idx + "xRMB" + main.Detail.UnLockPrice);
            else
                OnUnlockMain(true, null);
        }
    }

    void OnUnlockMain(bool isSuccess, RES_UNLOCK_MAIN res)
    {
        if (!isSuccess)
            return;
        // Runs only after a successful unlock. UpdateUI comes last, so the button is set from the
        // ship's lock state after the other updates.
        BuyItemManager.Instance.GetMainPlane();
        QUseNetworkHelper.Get.BottomUIUpdate();
        UpdateUI();
    }

    void OnUnlockSub(bool isSuccess, RES_UNLOCK_SUB res)
    {
        if (!isSuccess)
            return;
        BuyItemManager.Instance.GetSubPlane();
        QUseNetworkHelper.Get.BottomUIUpdate();
        UpdateUI();
    }

    // the upgrade button: the parts of the plane shown
    void OnUpgradeClick()
    {
        if (m_ViewType == UI_PLANETYPE.SUBPLANE)
        {
            SubUpgradePanelOnOff(true);
            return;
        }
        MainUpgradePanelOnOff(true);

        // At tutorial step 4, the step is raised before SetJuQing, so the story step shown and its
        // OnStep5 callback belong to step 5.
        if (4 == XinShouManager.Instance.Step)
        {
            ++XinShouManager.Instance.Step;
            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep5));
            Destroy(GameObject.Find("XinShou"));
        }
    }
}
