/*
 * Displays one record row as a name plus either a text value or a plane icon. Awake binds the
 * child widgets by name. Each ChangeInfo overload stores which form it shows in m_isValueState,
 * and Refresh switches the value label and icon to match, so Refresh can be called again later to
 * reapply the right visibility.
 */
using UnityEngine;

public class PlayerRecordItemScript : MonoBehaviour
{
    // 텍스트 오브젝트.
    private UILabel m_labelName;
    private UILabel m_labelValue;
    private UISprite m_flightImage;

    // 밸류라벨용 상태 변수.
    private bool m_isValueState = true;

	// Use this for initialization
	void Awake()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>();
        foreach (UILabel label in labels)
        {
            switch (label.name)
            {
                case "Label_Name": m_labelName = label; break;
                case "Label_Value": m_labelValue = label; break;
            }
        }

        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprites)
        {
            switch (sprite.name)
            {
                case "Sprite_PlaneImg": m_flightImage = sprite; break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ChangeInfo(string strName, string strValue)
    {
        m_isValueState = true;

        m_labelName.text = strName;
        m_labelValue.text = strValue;

        Refresh();
    }

    public void ChangeInfo(string strName, int flightID)
    {
        m_isValueState = false;

        m_labelName.text = strName;

        // An unknown flight ID falls back to the NOTPLANE sprite, resized to its native pixel
        // size.
        QDataPlaneAbility data = QGameDataMgr.Get.FindPlaneAbilityData(flightID);
        if (null != data)
        {
            m_flightImage.spriteName = data.Icon_Resource;
        }
        else
        {
            m_flightImage.spriteName = "NOTPLANE";
            m_flightImage.MakePixelPerfect();
        }

        Refresh();
    }

    /// <summary>
    /// The value form hides the icon and shows the label, and the plane form does the reverse.
    /// </summary>
    public void Refresh()
    {
        if(m_isValueState)
        {
            m_flightImage.gameObject.active = false;
            m_labelValue.gameObject.active = true;
        }
        else
        {
            m_flightImage.gameObject.active = true;
            m_labelValue.gameObject.active = false;
        }
    }
}
