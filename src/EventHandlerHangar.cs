/*
 * Clicking first moves XinShouManager from step 2 to 3 and removes the XinShou object. It then
 * switches TopMenu to the hangar panel and adds a loading overlay under the NGUI camera.
 */
using UnityEngine;

public class EventHandlerHangar : MonoBehaviour
{
	public GameObject TopMenu;

	int StarCount;

	void Start()
	{
	}

	void OnClick()
	{
		if(XinShouManager.Instance.Step == 2)
		{
			XinShouManager.Instance.Step++;
			JuQingManager.Instance.SetJuQing( XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep3));
			Destroy (GameObject.Find ("XinShou"));
		}

		if (TopMenu != null)
		{
			TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Hanger);

			//loading image.
			UICamera NGUI = FindObjectOfType<UICamera>();
			// The overlay is named "loading", so on a second click this lookup finds it and a
			// second copy is not added.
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
