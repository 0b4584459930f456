using UnityEngine;

/// <summary>
/// The main plane's parts upgrade panel of the hangar: its list of ListItem_Upgrade rows (weapon,
/// ability, bomb) and the mask that messageFade popups hide while they are open.
/// </summary>
public class PartsUpgradePanel : MonoBehaviour
{
    public static PartsUpgradePanel upPanel = null;

    public GameObject maskMcLocal;
    public GameObject m_UpgradeList;

    void Awake()
    {
        upPanel = this;
    }

    void OnDestroy()
    {
        if (upPanel == this)
            upPanel = null;
    }

    public bool _IsVisible
    {
        set
        {
            NGUITools.SetActive(m_UpgradeList, value);
            if (value)
                UpdateItems();
        }
    }

    public void UpdateItems()
    {
        foreach (ListItem_Upgrade item in GetComponentsInChildren<ListItem_Upgrade>())
            item.UpdateItem();
    }
}
