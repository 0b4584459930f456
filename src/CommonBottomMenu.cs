/*
 * Drives the bottom menu. It maps each button event to a popup panel, shows that panel while
 * hiding the others, and keeps the core, crystal and ticket labels in step with Global.PlayerInfo.
 * CommonBottomEventHandler calls OnClickEvent, and Start must have filled the panel table first
 * because OnClickEvent and DeActiveOthers both read it. The ticket count is passed on to
 * CommonBottomStarText, which owns the refill countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonBottomMenu : MonoBehaviour
{

	/**
	* @brief 이벤트 타입
	*/
	public enum EventType
	{
		Event_CoreBuy,
		Event_CrystalBuy,
		Event_StarBuy,
		Event_Option,
		Event_Chenghao,
		Event_Rank,
		Event_Level
	}

	/**
	* @brief [ 구슬 상점 ] 텍스트
	*/
	public UILabel CoreLabel;

	/**
	* @brief [ 크리스탈 상점 ] 텍스트
	*/
	public UILabel CrystalLabel;

	/**
	* @brief [ 스타 상점 ] 텍스트
	*/
	public UILabel StarLabel;

	/**
	* @brief 별 1개가 생기는 남는 시간을 보여 주는 텍스트.
	*/
	public CommonBottomStarText StarText;

	/**
	* @brief 구매 상점 패널
	*/
	public GameObject BuyStorePanel;

	/**
	* @brief 환경설정 상점 패널
	*/
	public GameObject OptionPanel;
	public GameObject ChenghaoPanel;
	public GameObject RankPanel;

	public AnnouncementPanel announdPanel;

	/**
	* @brief 이벤트 버튼을 클릭할 경우 띄어 줄 패널 리스트
	*/
	Dictionary<EventType, GameObject> DicPopupPanels = new Dictionary<EventType, GameObject> ();
	
	// Use this for initialization
	void Start ()
	{
		// The three buy events share BuyStorePanel and differ only in the shop kind that
		// OnClickEvent chooses. Event_Level gets no entry, so clicking it only hides the other
		// panels.
		DicPopupPanels.Add (EventType.Event_CoreBuy, BuyStorePanel);
		DicPopupPanels.Add (EventType.Event_CrystalBuy, BuyStorePanel);
		DicPopupPanels.Add (EventType.Event_StarBuy, BuyStorePanel);
		DicPopupPanels.Add (EventType.Event_Option, OptionPanel);
		DicPopupPanels.Add (EventType.Event_Chenghao, this.ChenghaoPanel);
		DicPopupPanels.Add (EventType.Event_Rank, this.RankPanel);

		if(StarText !=null){
			// CommonBottomStarText invokes StarEvent each time its refill deadline passes.
			StarText.AddStarEvent = new CommonBottomStarText.AddStarEventHandler (StarEvent);
		}

		if (Global.PlayerInfo != null) {

			UpdateCore (Global.PlayerInfo.Core);
			UpdateCrystal (Global.PlayerInfo.Crystal);
			UpdateStar(Global.PlayerInfo.GameTicket.Quantity);
		}

		// The announcement panel opens only when at least one static announcement message exists
		// and the panel is assigned.
		if(AnnouncementPanel.messages != null && AnnouncementPanel.messages.Length > 0)
			if(announdPanel != null)
				announdPanel.gameObject.SetActive(true);
	}

	void Awake(){
		Server.Get.EmailUpdate ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void UpdateCore (int core)
	{
		if (null != CoreLabel) {
			CoreLabel.text = core.ToString ();
		}
	}

	public void UpdateCrystal (int crystal)
	{
		if (null != CrystalLabel) {
			CrystalLabel.text = crystal.ToString ();
		}
	}
	
	/// <summary>
	/// StarText must be assigned here. SetStar also picks the label mode, which starts or stops the
	/// refill timer.
	/// </summary>
	public void UpdateStar (int star)
	{
		StarText.SetStar (star);
	}


	
	public void OnClickEvent (EventType eventType)
	{
		// The other panels are hidden before the chosen one is shown. Example: Event_CrystalBuy
		// hides BuyStorePanel through the Event_CoreBuy entry, and VisiblePanel then reopens it,
		// which also re-applies the coupon buttons.
		DeActiveOthers (eventType);
		
		if (false == DicPopupPanels.ContainsKey (eventType)) {
			return;
		}
		
		GameObject obj = DicPopupPanels [eventType];
		if (null == obj) {
			return;
		}

		VisiblePanel (obj, true);
		
		switch (eventType) {
		case EventType.Event_CoreBuy: // 구슬 상점 팝업
			{
				obj.transform.GetComponent<ItemShopPanel>().SwitchKindOfItem(SHOP_KIND.Core);

			}
			break;
		case EventType.Event_CrystalBuy: // 크리스탈 상점 팝업
			{
				obj.transform.GetComponent<ItemShopPanel>().SwitchKindOfItem(SHOP_KIND.Crystal);

			}
			break;
		case EventType.Event_StarBuy: // 스타 상점 팝업
			{	
				obj.transform.GetComponent<ItemShopPanel>().SwitchKindOfItem(SHOP_KIND.Star);
			}				
			break;
		case EventType.Event_Option: // 환경 설정 상점 패널
			{
			}		
			break;
		case EventType.Event_Rank:// 랭킹
			{
			}		
			break;
		case EventType.Event_Level:// 레벨업
			{
			}
			break;
		case EventType.Event_Chenghao:// 칭호
			{
			}
			break;
		default:
			break;
		}
	}

	private void AllDeActive ()
	{
		foreach (GameObject obj in DicPopupPanels.Values) {
			if (null != obj) {
				VisiblePanel (obj, false);
			}
		}
	}
	
	void DeActiveOthers (EventType exceptType)
	{
		// The loop covers the values below Event_Level, that is every event with a panel.
		for (int i=0; i<(int)EventType.Event_Level; ++i) {
			if ((int)exceptType == i) {
				continue;
			}
			
			GameObject obj = DicPopupPanels [(EventType)i];
			if (null != obj) {
				VisiblePanel (obj, false);
			}
		}
	}

	void VisiblePanel (GameObject obj, bool visible)
	{
		// Work happens only when the active state really changes. The coupon and gift card buttons
		// are therefore refreshed from Global.ShopBuyMsg.m_bCoupon each time a panel is switched
		// on or off, and not on repeated calls.
		if (NGUITools.GetActive (obj) != visible) {
			NGUITools.SetActive (obj, visible);
			Transform couponButton = obj.transform.FindChild("CouponButton");
			Transform giftcardButton = obj.transform.FindChild("GiftcardButton");
			if(null != couponButton)
			{
				NGUITools.SetActive(couponButton.gameObject, Global.ShopBuyMsg.m_bCoupon);
			}
			if(null != giftcardButton)
			{
                NGUITools.SetActive(giftcardButton.gameObject, Global.ShopBuyMsg.m_bCoupon);
            }

            
		}
	}


	void StarEvent(){
	
	
	}
}
