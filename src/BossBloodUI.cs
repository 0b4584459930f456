/*
 * Boss HP bar: shows m_CurBlood out of m_MaxBlood on the UISlider of its object.
 */
using UnityEngine;

public class BossBloodUI : MonoBehaviour
{
    public float m_MaxBlood = 100f;
    public float m_CurBlood;

    void Update()
    {
        UISlider slider = GetComponent<UISlider>();
        if (slider != null && m_MaxBlood > 0)
        {
            slider.sliderValue = m_CurBlood / m_MaxBlood;
        }
    }
}
