/*
 * Relays clicks to the parent object as OnEventClick carrying this object, unless SetEnable(false)
 * has turned relaying off.
 */
using UnityEngine;

public class ButtonClickEventHelper : MonoBehaviour
{
    bool m_isEnable = true;
    void SetEnable(bool isEnable)
    {
        m_isEnable = isEnable;
    }

    void OnClick()
    {
        if (m_isEnable)
        {
            // 부모에게 보냄.
            transform.parent.SendMessage("OnEventClick", gameObject);
        }
    }
}
