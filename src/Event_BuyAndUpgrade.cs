/*
 * Enables at most one of two buttons, Buy or Upgrade, from the current BuyAndUpgrade value.
 * Setting _ButtonType refreshes the buttons at once, and OnEnable refreshes them again whenever
 * the object is shown.
 */
using UnityEngine;

public class Event_BuyAndUpgrade : MonoBehaviour {

    public enum BuyAndUpgrade
    {
        Type_Buy = 0,
        Type_BuyDisable,

        Type_Upgrade,
        Type_UpgradeDisable,
    }

    public GameObject PanelMainButton_Buy;
    public GameObject PanelMainButton_Upgrade;
    private BuyAndUpgrade ButtonType;
    public UILabel nameLabel;

    public BuyAndUpgrade _ButtonType
    {
        get { return ButtonType; }
        set
        {
            ButtonType = value;

            BackgroundChange();
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    } 

    void BackgroundChange()
    {
        if (null != PanelMainButton_Buy)
        {
            UIButton CompButton = PanelMainButton_Buy.GetComponent<UIButton>();
            // Only Type_Buy enables Buy; Type_BuyDisable and both upgrade values disable it.
            if (ButtonType == BuyAndUpgrade.Type_Buy)
            {
                CompButton.isEnabled = true;
            }
            else
            {
                CompButton.isEnabled = false;
            }
        }
            
        if (null != PanelMainButton_Upgrade)
        {
            UIButton CompButton = PanelMainButton_Upgrade.GetComponent<UIButton>();
            // Likewise only Type_Upgrade enables Upgrade, so Type_BuyDisable leaves both buttons
            // disabled.
            if (ButtonType == BuyAndUpgrade.Type_Upgrade)
            {
                CompButton.isEnabled = true;
            }
            else
            {
                CompButton.isEnabled = false;
            }
        }
    }

    void OnEnable()
    {
        BackgroundChange();
    }

}
