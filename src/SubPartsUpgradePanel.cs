using UnityEngine;

// The sub plane's upgrade panel of the hangar: its ListItem_Upgrade row (eSub).
public class SubPartsUpgradePanel : MonoBehaviour
{
    public GameObject m_UpgradeList;

    public bool _IsVisible
    {
        set
        {
            NGUITools.SetActive(m_UpgradeList, value);
            if (value)
            {
                foreach (ListItem_Upgrade item in GetComponentsInChildren<ListItem_Upgrade>())
                    item.UpdateItem();
            }
        }
    }
}
