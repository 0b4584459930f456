/*
 * Shows the current combo count each frame and enables the panel only for a combo above 1, so a
 * single hit or no combo leaves it hidden.
 */
using UnityEngine;

public class ComboUI : MonoBehaviour
{
    private UILabel comboText;
    private UIPanel comboPanel;

    // Use this for initialization
    void Start()
    {
        comboText = transform.FindChild("ComboNumber").GetComponent<UILabel>();
        comboPanel = GetComponent<UIPanel>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Global.PlayerInfo.GameInfo.Combo > 1)
        {
            comboPanel.enabled = true;
            comboText.text = Global.PlayerInfo.GameInfo.Combo.ToString();
        }
        else
        {
            comboPanel.enabled = false;
        }
    }
}
