using UnityEngine;

/// <summary>
/// One row of the hangar upgrade panels: a part of the current plane, the core its next level costs,
/// and a click that buys that level through BuyItemManager. Part ids go up by one a level, the weapon
/// follows its NextUpgrade.
/// </summary>
public class ListItem_Upgrade : MonoBehaviour
{
    public enum UI_UPGRADE_PARTS
    {
        eMain_Weapon,
        eMain_Ability,
        eMain_Bomb,
        eSub,
    }

    public UI_UPGRADE_PARTS m_Parts;
    public UILabel m_PriceLabel;

    // the id of the part's next level and its price; 0 at the last level
    int NextLevel(out int price)
    {
        price = 0;
        QGameDataMgr data = QGameDataMgr.Get;
        if (m_Parts == UI_UPGRADE_PARTS.eSub)
        {
            SubShipInfo sub = Global.PlayerInfo.CurrentSub;
            QDataUpGradeSub next = null != sub ? data.FindUpgradeSubData(sub.LevelId + 1) : null;
            if (null == next)
                return 0;
            price = next.RequireCore;
            return sub.LevelId + 1;
        }

        MainShipInfo main = Global.PlayerInfo.CurrentMainShip;
        switch (m_Parts)
        {
            case UI_UPGRADE_PARTS.eMain_Weapon:
                if (null == main.Weapon.Detail || main.Weapon.IsMaxLevel)
                    return 0;
                price = data.FindUpgradeWeaponData(main.Weapon.Detail.NextUpgrade).RequireCore;
                return main.Weapon.Detail.NextUpgrade;
            case UI_UPGRADE_PARTS.eMain_Ability:
                QDataUpGradeAbility ability = data.FindUpgradeAbilityData(main.Ability.Id + 1);
                if (null == ability)
                    return 0;
                price = ability.RequireCore;
                return main.Ability.Id + 1;
            default:
                QDataUpGradeBomb bomb = data.FindUpgradeBombData(main.Bomb.Id + 1);
                if (null == bomb)
                    return 0;
                price = bomb.RequireCore;
                return main.Bomb.Id + 1;
        }
    }

    public void UpdateItem()
    {
        int price;
        int next = NextLevel(out price);
        if (null != m_PriceLabel)
            m_PriceLabel.text = next == 0 ? "MAX" : price.ToString();
    }

    void OnClick()
    {
        int price;
        int next = NextLevel(out price);
        if (next == 0)
            return;

        if (!QUseNetworkHelper.CanPay(BUY_TYPE.Core, price))
            return;

        if (m_Parts == UI_UPGRADE_PARTS.eSub)
            BuyItemManager.Instance.UpgradeSub(next);
        else
            BuyItemManager.Instance.UpgradeMain(m_Parts, next);

        UpdateItem();
        QUseNetworkHelper.Get.BottomUIUpdate();

        if (5 == XinShouManager.Instance.Step)
        {
            ++XinShouManager.Instance.Step;
            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep6));
            Destroy(GameObject.Find("XinShou"));
        }
    }
}
