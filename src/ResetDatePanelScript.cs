/*
 * Once at Start, shows the whole days left until the player's reset date, using the timer-count
 * text as the format.
 */
using UnityEngine;

public class ResetDatePanelScript : MonoBehaviour
{
    public UILabel uiLabel;

	// Use this for initialization
	void Start ()
    {
        UpdateText();
    }

    void UpdateText()
    {
        if (null == uiLabel) return;

        QDataUIText dataText = QGameDataMgr.Get.FindUIText(eUIText.MSG_TimerCount);
        if (dataText == null) return;

        System.TimeSpan timeSpan = Global.PlayerInfo.ResetDate - System.DateTime.Now;
        // Days are clamped to 0..7, so a reset date in the past shows 0.
        int leftDays = Mathf.Clamp(timeSpan.Days, 0, 7);
        uiLabel.text = string.Format(dataText.Context, leftDays);
    }
}
