/*
 * Configures a hangar upgrade button: _Type picks its sprite, _Enable turns its hit box on or off,
 * and a click closes both the main and sub upgrade panels.
 */
using UnityEngine;

public class Event_ClassUpgrade : MonoBehaviour {

    public enum ButtonType
    {
        eMainUp,
        eSubUp,
    }
    private ButtonType Type;
    private bool isBling = false; 
    private bool Enable = true;
    public ButtonType _Type
    {
        get { return Type; }
        set {
            Type = value;
            // The sprite is found on the UIButton's tweenTarget, so the setter needs a UIButton on
            // this object with a tweenTarget carrying a UISprite.
            UISprite ButtonSprite = this.gameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>();
            switch (Type)
            {
                case ButtonType.eMainUp:
                    ButtonSprite.spriteName = "FIT_BTN_CHANGE";
                    break;
                case ButtonType.eSubUp:
                    ButtonSprite.spriteName = "FIT_BTN_REMODEL";
                    break;
            }
        }
    }
    public bool _Enable
    {
        get { return Enable; }
        set
        {
            Enable = value;
            UIButton HitBox = this.gameObject.GetComponent<UIButton>();
            HitBox.isEnabled = value;
        }
    }
    public bool _isBling
    {
        get { return isBling; }
        set { isBling = value; }
    }
	// Use this for initialization
	void Start () {
        // Pushes the field's value, true by default, into the UIButton when the component starts.
        _Enable = Enable;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        HangarUIManager.Get.MainUpgradePanelOnOff(false);
        HangarUIManager.Get.SubUpgradePanelOnOff(false);

        // At XinShouManager step 6 the click moves the step to 7, hands OnStep7 to JuQingManager
        // and destroys the XinShou object.
        if (6 == XinShouManager.Instance.Step)
        {
            ++XinShouManager.Instance.Step;
            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep7));
            Destroy(GameObject.Find("XinShou"));
        }
    }
}
