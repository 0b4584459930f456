/*
 * Clicking switches TopMenu to the store panel and hides the hangar's main plane area. Update
 * polls the ticket quantity every frame and clears Label_Star only when the quantity differs from
 * the cached StarCount.
 */
using UnityEngine;

public class EventHandlerBuyItem : MonoBehaviour
{
	public GameObject TopMenu;
	public UILabel Label_Star;

	int StarCount;

	void Start()
	{
	}
	
	void Update()
	{
		if (Global.PlayerInfo.GameTicket.Quantity != StarCount)
		{
			StarCount = Global.PlayerInfo.GameTicket.Quantity;
			Label_Star.text = string.Empty;
		}
	}
	
	void OnClick()
	{
		if (TopMenu != null)
		{
			TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Store);
			HangarUIManager.Get.m_MainPlaneArea.SetActive( false);
		}

		if(XinShouManager.Instance.Step == 11)
		{
			// Step is incremented before SetJuQing is called, so SetJuQing receives 12, not 11.
			XinShouManager.Instance.Step++;
			JuQingManager.Instance.SetJuQing( XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep12));
			Destroy (GameObject.Find ("XinShou"));
		}

	}
}
