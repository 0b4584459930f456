/*
 * A generic tab button: clicking sends the configured type to TopMenu. For the hangar type it also
 * adds the shared loading overlay under the NGUI camera, as the hangar handler does, but it does
 * not change the XinShouManager step.
 */
using UnityEngine;

public class EventHandlerSwitch : MonoBehaviour
{
    public GameObject TopMenu;
	public TopMenuEvent.TopMenuPanelType type;
	
    void Start()
    {
    }
    
    void Update()
    {
    }
    
    void OnClick()
    {
		if (TopMenu != null)
		{
			TopMenu.SendMessage("OnTabChangeRequest", type);
			if( type == TopMenuEvent.TopMenuPanelType.Panel_Hanger )
			{
				UICamera NGUI = FindObjectOfType<UICamera>();
				if( null == NGUI.transform.FindChild( "loading"))
				{
					GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load("Prefabs/LoadingUIPanel"));
					obj.name = "loading";
					obj.transform.parent = NGUI.transform;
					obj.transform.localPosition = new Vector3( 0, 0, -59);
					obj.transform.localScale = new Vector3( 1, 1, 1);
				}
			}
		}
	}
}
