using UnityEngine;

/// <summary>
/// Shows the story lines of one JuQing key, one at a time: each line is a label with a button
/// (OnJuQingBtnClick) that moves m_Step on and sets m_bUpdate. After the last line the panel goes and
/// the callback runs.
/// </summary>
public class JuQingpanel : MonoBehaviour
{
    public int m_Key;
    public int m_Step = 0;
    public bool m_bUpdate = true;
    public JuQingManager.CallBackToNextStep m_CallBack;

    GameObject m_Line;

    void Update()
    {
        if (!m_bUpdate)
            return;
        m_bUpdate = false;

        if (null != m_Line)
            Destroy(m_Line);

        string[] lines = JuQing.Instance.m_JuQings[m_Key];
        if (m_Step >= lines.Length)
        {
            Destroy(gameObject);
            if (null != m_CallBack)
                m_CallBack();
            return;
        }

        m_Line = new GameObject("Line" + m_Step);
        m_Line.transform.parent = transform;
        m_Line.AddComponent<UILabel>().text = lines[m_Step];
        GameObject button = new GameObject("Button");
        button.transform.parent = m_Line.transform;
        button.AddComponent<OnJuQingBtnClick>();
    }
}
