/*
 * Drives the shop panel. SwitchKindOfItem shows one of three item grids, checks the matching tab,
 * and points the buy button's ParentGrid at the visible grid so ItemShopBuyBtn reads selections
 * from it. Enabling the panel hides PartsUpgradePanel's shared panel, and disabling shows it
 * again. The close button either deactivates the panel or slides it off screen, depending on the
 * loaded scene.
 */
using UnityEngine;

public class ItemShopPanel : MonoBehaviour {

	public GameObject myTabStore;
	public GameObject CoreGrid;
	public GameObject CrystalGrid;
	public GameObject StarGrid;
	public GameObject BuyButton;

	public void SwitchKindOfItem(SHOP_KIND shopKind)
	{
		// Without an ItemShopBuyBtn on BuyButton, nothing changes: no tab, grid or ParentGrid.
		ItemShopBuyBtn BuyBtn = BuyButton.transform.GetComponent<ItemShopBuyBtn>();
		
		if(BuyBtn == null)
			return;
		
		// With no tab store, only Crystal is handled; Core and Star leave ParentGrid and the grids
		// as they are.
		if(myTabStore != null)
		{	
			NGUITools.SetActive(myTabStore, true);			
			
			switch(shopKind)
			{
			case SHOP_KIND.Core:
				// Each case looks up its tab by child name (CoreBuy, CrystalBuy, StarBuy) and then
				// activates only its own grid.
				UICheckbox coreCheck = myTabStore.transform.FindChild("CoreBuy").GetComponent<UICheckbox>();
				if(coreCheck != null)
				{
					coreCheck.isChecked = true;
				}
				BuyBtn.ParentGrid = CoreGrid;
				
				NGUITools.SetActive(CoreGrid, true);
				NGUITools.SetActive(StarGrid, false);
				NGUITools.SetActive(CrystalGrid, false);
				break;
			case SHOP_KIND.Crystal:
				UICheckbox crystalCheck = myTabStore.transform.FindChild("CrystalBuy").GetComponent<UICheckbox>();
				if(crystalCheck != null)
				{
					crystalCheck.isChecked = true;
				}
				BuyBtn.ParentGrid = CrystalGrid;
				
				NGUITools.SetActive(CrystalGrid, true);
				NGUITools.SetActive(CoreGrid, false);
				NGUITools.SetActive(StarGrid, false);
				break;
			case SHOP_KIND.Star:
				UICheckbox starCheck = myTabStore.transform.FindChild("StarBuy").GetComponent<UICheckbox>();
				if(starCheck != null)
				{
					starCheck.isChecked = true;
				}
				BuyBtn.ParentGrid = StarGrid;
				
				NGUITools.SetActive(StarGrid, true);
				NGUITools.SetActive(CoreGrid, false);
				NGUITools.SetActive(CrystalGrid, false);
				break;
			}
		}
		else
		{
			switch(shopKind)
			{
			case SHOP_KIND.Crystal:
				BuyBtn.ParentGrid = CrystalGrid;
				break;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Hides the upgrade panel while the shop is active; OnDisable restores it.
	/// </summary>
	void OnEnable() {
		if(PartsUpgradePanel.upPanel != null)
		{
			PartsUpgradePanel.upPanel.gameObject.SetActive(false);
		}
	}

	void OnDisable() {
		if(PartsUpgradePanel.upPanel != null)
		{
			PartsUpgradePanel.upPanel.gameObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnEventClick(GameObject sendObj)
	{
		
		// Any click here at tutorial step 9 advances the step to 10, before the button name is
		// checked.
		if(XinShouManager.Instance.Step == 9)
		{
			XinShouManager.Instance.Step++;
			JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep10));
			
			Destroy(GameObject.Find("XinShou"));
		}


		switch(sendObj.name)
		{
		case "Close_Button":
			// In MainGameScene the panel is only moved aside and stays active, so OnDisable does
			// not run and the upgrade panel stays hidden.
			if(Application.loadedLevelName != "MainGameScene")
			{
				ClosePanel();
			}
			else
			{
				CloseChild();
			}
			
			break;
		}
	}
	
	void ClosePanel()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public void CloseChild()
	{
		// An x of 1100 moves the panel out of view; ShowChild puts x back to 0, keeping z at -35
		// in both.
		gameObject.transform.localPosition=new Vector3(1100,0,-35);
	}
	
	public void ShowChild()
	{
		gameObject.transform.localPosition=new Vector3(0,0,-35);
	}
}
