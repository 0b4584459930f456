/*
 * Asks KakaoManager for the boast text for the friend, shows it on the label and hides it
 * m_ShowTime seconds later.
 */
using UnityEngine;

// Shows for a moment the boast message that was sent to a friend.
public class BoastMessageHandler : MonoBehaviour
{
    public UILabel m_Message;
    public float m_ShowTime = 2.0f;

    public void BoastMessagePop(string friendName)
    {
        if (null == m_Message)
            m_Message = GetComponentInChildren<UILabel>();
        if (null == m_Message)
            return;

        m_Message.text = KakaoManager.Get.GetKakaoSendMessage(friendName, KAKAO_SEND_MESSAGE.Boast);
        NGUITools.SetActive(m_Message.gameObject, true);
        // A second boast within m_ShowTime restarts the timer, so the earlier Close cannot hide
        // the new text early.
        CancelInvoke("Close");
        Invoke("Close", m_ShowTime);
    }

    void Close()
    {
        NGUITools.SetActive(m_Message.gameObject, false);
    }
}
