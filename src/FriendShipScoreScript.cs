/*
 * Shows the player's friendship points as a slider fill and a formatted label, refreshed at start
 * and again whenever UpdateControl is called.
 */
using UnityEngine;

public class FriendShipScoreScript : MonoBehaviour
{
    public UISlider m_uidSlider;
    public UILabel m_labelText;
    public GameObject m_cardObj;

    void Start()
    {
        UpdateControl();
    }

    public void UpdateControl()
    {
        UpdateSlider();
        UpdateLabel();
    }

    private void UpdateSlider()
    {
        if (m_uidSlider)
        {
            // Points are divided by 100, so 40 points fill the slider to 0.4.
            m_uidSlider.sliderValue = Global.PlayerInfo.FriendInfo.FriendlyPoint / 100.0f;
        }
    }

    private void UpdateLabel()
    {
        if (null == m_labelText)
        {
            return;
        }

        QDataUIText uiText = QGameDataMgr.Get.FindUIText(eUIText.MSG_FriendshipPoint);
        if (uiText == null)
        {
            return;
        }

        // The UI text's Context is used as a format string, with the point count as its first
        // argument.
        m_labelText.text = string.Format(uiText.Context, Global.PlayerInfo.FriendInfo.FriendlyPoint);

    }
}
