/*
 * Runs the lobby's top tab bar. Start fills a type-to-panel map, sets the stored lobby tab to
 * Ranking if none is set, and checks the matching tab checkbox. The checkbox event handled by
 * OnActivate hides every panel and shows and notifies the one for the tab's TopMenuTab type. It
 * also sets the start button state and the hangar plane area. Other objects switch tabs by sending
 * OnTabChangeRequest.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopMenuEvent : MonoBehaviour {
	
	public GameObject RankingPanel;
	public GameObject HangerPanel;
	public GameObject StorePanel;
	public GameObject CommunityPanel;
	public GameObject FormationPanel;
	public EventStartAndReady StartAndReadyButton;
	
	public enum TopMenuPanelType 
	{
		Panel_None = 0,
		Panel_Ranking,			
		Panel_Hanger,			
		Panel_Store,			
		Panel_Community,
		Panel_Formation,
	};	
	
	TopMenuPanelType currentPanel;
	private Dictionary<TopMenuPanelType , GameObject> PanelDic = new Dictionary<TopMenuPanelType, GameObject>();
	
	// Use this for initialization
	void Start () {
		Init();

		// Panel_None (0) means unset, so a first visit lands on Ranking; otherwise whatever
		// Global.LobbyPanelType holds is restored.
		if(Global.LobbyPanelType == TopMenuPanelType.Panel_None)
		{
			Global.LobbyPanelType = TopMenuPanelType.Panel_Ranking;
		}
		

		OnTabChangeRequest(Global.LobbyPanelType);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Init()
	{
		// The map is filled only when RankingPanel is assigned; otherwise showing and hiding
		// panels through the map does nothing.
		if(null != RankingPanel)
		{
			PanelDic.Add(TopMenuPanelType.Panel_Ranking, RankingPanel);
			PanelDic.Add(TopMenuPanelType.Panel_Hanger, HangerPanel);
			PanelDic.Add(TopMenuPanelType.Panel_Store, StorePanel);
			PanelDic.Add(TopMenuPanelType.Panel_Community, CommunityPanel);
			PanelDic.Add(TopMenuPanelType.Panel_Formation, FormationPanel);
		}
	}
	
	public void CategoryActive()
	{
		if(PanelDic.ContainsKey(currentPanel))
		{
			PanelDic[currentPanel].SetActiveRecursively(true);
			// DontRequireReceiver lets a panel without an OnTabActive method be shown without an
			// error.
			PanelDic[currentPanel].SendMessage("OnTabActive", SendMessageOptions.DontRequireReceiver);	
		}
	}
		
	void SetCurrentPanel(TopMenuPanelType type)
	{
		currentPanel = type;
	}
	
	public TopMenuPanelType GetCurrentPanel()
	{
		return currentPanel;
	}
	
	public void CurrentActiveTabMenu()
	{
		DeActiveAllPanel();
		CategoryActive();
	}
	
	void DeActiveAllPanel()
	{
		foreach(GameObject panel in PanelDic.Values)
		{
			if(null != panel)
			{	
				panel.SetActiveRecursively(false);
			}	
		}
	}
	
	void OnActivate(bool isSelect)
	{
		if(isSelect)
		{
			DeActiveAllPanel();
						
			// UICheckbox.current is the box raising this event, so this handler expects that box
			// to also carry a TopMenuTab component.
			GameObject currentTab = UICheckbox.current.gameObject; 
			
			// 탭 위치에 따른 카테고리 패널 활성화
			SetCurrentPanel(currentTab.GetComponent<TopMenuTab>().panelType);			

			CategoryActive();
			
			switch(currentTab.GetComponent<TopMenuTab>().panelType)
			{
				// Every tab except the hangar puts the start button in its ready state and hides
				// the hangar's main plane area; the hangar tab does the reverse.
				case(TopMenuPanelType.Panel_Ranking):
				case(TopMenuPanelType.Panel_Store):
				case(TopMenuPanelType.Panel_Community):		
				case(TopMenuPanelType.Panel_Formation):		
				{
					StartAndReadyButton.SetBtnState(EventStartAndReady.BtnState.eReady);
					HangerPanel.transform.FindChild("HangarUIManager").GetComponent<HangarUIManager>().m_MainPlaneArea.SetActive(false);																	
				}
				break;
				
				case(TopMenuPanelType.Panel_Hanger):
					StartAndReadyButton.SetBtnState(EventStartAndReady.BtnState.eStart);
					HangerPanel.transform.FindChild("HangarUIManager").GetComponent<HangarUIManager>().m_MainPlaneArea.SetActive(true);						
				break;
			}
		}
	}
	
	void OnTabChangeRequest(TopMenuPanelType activeType)
	{
		GameObject currentActiveTab = null;
		// Tabs are found under ControlGrid by fixed child names; Panel_None matches no case, so
		// the tab stays null and nothing changes.
		Transform gridObject = this.gameObject.transform.FindChild("ControlGrid");

		switch(activeType)
		{
		case(TopMenuPanelType.Panel_Ranking):
		    currentActiveTab = gridObject.FindChild("00_Ranking").gameObject;
		break;
		case(TopMenuPanelType.Panel_Hanger):
		    currentActiveTab = gridObject.FindChild("01_Hanger").gameObject;
		break;
		case(TopMenuPanelType.Panel_Store):
		    currentActiveTab = gridObject.FindChild("02_Store").gameObject;
		break;
		case(TopMenuPanelType.Panel_Community):
		    currentActiveTab = gridObject.FindChild("03_Community").gameObject;
		break;
		case(TopMenuPanelType.Panel_Formation):
		    currentActiveTab = gridObject.FindChild("04_Formation").gameObject;
		break;
		}

		if(null != currentActiveTab)
		{
			UICheckbox activeTab = currentActiveTab.GetComponent<UICheckbox>();
			
			if(null != activeTab)
			{
				activeTab.isChecked = true;
			}
		}
	}
}
