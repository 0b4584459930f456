/*
 * Builds the hangar tab in code and clicks through it to check which planes are shown, what
 * selections are saved to PlayerPrefs, and how upgrades and purchases spend core. Hangar()
 * assembles every object the manager reads, runs a frame, then sends OnTabActive. Tap walks a
 * slash-separated path of child names from the manager and clicks what it finds, and Enabled reads
 * a button's UIButton state. Each test calls Global.PlayerInfo.OnInit before building the hangar.
 * Two of them then init a second PlayerInfo to see what a later run would load.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HangarTests : TestBase
{
	/// <summary>
	/// Adds one upgrade row under the list, named after its part so paths such as
	/// UpgradePanel/List/eMain_Weapon reach it, and gives it a child Price label, which is
	/// returned.
	/// </summary>
	static UILabel Row(GameObject list, ListItem_Upgrade.UI_UPGRADE_PARTS part)
	{
		ListItem_Upgrade row = Make(part.ToString(), list, typeof(ListItem_Upgrade)).GetComponent<ListItem_Upgrade>();
		row.m_Parts = part;
		return row.m_PriceLabel = Label<UILabel>("Price", row.gameObject);
	}

	// the hangar tab as the scene holds it: plane areas, a grid item per plane named by its Idx, the plane show,
	// buy / upgrade buttons, both upgrade panels with their rows, the close, change and back buttons
	static HangarUIManager Hangar()
	{
		// The hangar sits under a UI Root carrying the UICamera, and one object holds both
		// HangarPanel and HangarUIManager, so a message sent to it reaches both components.
		GameObject go = Make("HangarPanel", Make("UI Root", null, typeof(UICamera)), typeof(HangarPanel), typeof(HangarUIManager));
		HangarUIManager m = go.GetComponent<HangarUIManager>();
		m.m_MainPlaneArea = Make("MainPlaneArea", go);
		m.m_PlaneAreaSmall = Make("PlaneAreaSmall", go);
		m.m_Texture = Make("Texture", go);
		m.m_MainPlaneGrid = Make("MainGrid", go);
		m.m_SubPlaneGrid = Make("SubGrid", go);
		// Only six main and four sub buttons exist, so a test can select only those Idx values.
		// Each button is built with the hangar object and the name of the handler it is meant to
		// call.
		for (int i = 1; i <= 6; i++) Button(i.ToString(), m.m_MainPlaneGrid, go, "OnMainPlaneSelect", typeof(UIButton));
		for (int i = 1; i <= 4; i++) Button(i.ToString(), m.m_SubPlaneGrid, go, "OnSubPlaneSelect", typeof(UIButton));
		m.m_PlaneShow = Make("PlaneShow", go, typeof(HangarPlaneShow)).GetComponent<HangarPlaneShow>();
		m.m_PlaneShow.MainPlaneTextureSprite = Label<UISprite>("Main", m.m_PlaneShow.gameObject);
		m.m_PlaneShow.SubPlaneTextureSpriteL = Label<UISprite>("SubL", m.m_PlaneShow.gameObject);
		m.m_PlaneShow.SubPlaneTextureSpriteR = Label<UISprite>("SubR", m.m_PlaneShow.gameObject);
		m.m_BuyAndUpgrade = Make("BuyAndUpgrade", go, typeof(Event_BuyAndUpgrade)).GetComponent<Event_BuyAndUpgrade>();
		m.m_BuyAndUpgrade.PanelMainButton_Buy = Button("Buy", m.m_BuyAndUpgrade.gameObject, go, "OnBuyClick", typeof(UIButton));
		m.m_BuyAndUpgrade.PanelMainButton_Upgrade = Button("Upgrade", m.m_BuyAndUpgrade.gameObject, go, "OnUpgradeClick", typeof(UIButton));
		m.UpgradePanel = Make("UpgradePanel", go, typeof(PartsUpgradePanel));
		PartsUpgradePanel up = m.UpgradePanel.GetComponent<PartsUpgradePanel>();
		up.m_UpgradeList = Make("List", m.UpgradePanel);
		up.maskMcLocal = Make("Mask", m.UpgradePanel);
		// The weapon row is made first, so J22's GetComponentInChildren<UILabel> on the upgrade
		// panel finds the weapon row's price label.
		Row(up.m_UpgradeList, ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon);
		Row(up.m_UpgradeList, ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability);
		m.SubUpgradePanel = Make("SubUpgradePanel", go, typeof(SubPartsUpgradePanel));
		m.SubUpgradePanel.GetComponent<SubPartsUpgradePanel>().m_UpgradeList = Make("List", m.SubUpgradePanel);
		// Close carries a BoxCollider and a UIButton next to Event_ClassUpgrade. J22 taps it to
		// hide the upgrade list.
		Make("Close", go, typeof(BoxCollider), typeof(UIButton), typeof(Event_ClassUpgrade));
		Make("MainChange", go, typeof(Event_PlaneChange)).GetComponent<Event_PlaneChange>().type = HangarUIManager.UI_PLANETYPE.MAINPLANE;
		Make("SubChange", go, typeof(Event_PlaneChange)).GetComponent<Event_PlaneChange>().type = HangarUIManager.UI_PLANETYPE.SUBPLANE;
		// EventBacktoMain reaches the hangar through myHangarMgr. Tap(m, "Back") finds it because
		// it is a direct child named Back.
		Make("Back", go, typeof(EventBacktoMain)).GetComponent<EventBacktoMain>().myHangarMgr = go;
		UnityHost.Frame();
		// OnTabActive is the message a top-menu tab switch sends to a panel (J07 counts it), so
		// the checks in each test start from the view this leaves.
		go.SendMessage("OnTabActive");
		return m;
	}

	static void Tap(HangarUIManager m, string path)
	{
		Transform t = m.transform;
		// Each name is looked up only among the direct children of the previous step. A wrong name
		// leaves t null, and the next FindChild or t.gameObject throws before any assert runs.
		foreach (string name in path.Split('/')) t = t.FindChild(name);
		// Click must return true for a tap to count. J10 uses a false return to show a refused
		// tap.
		Assert.True(UICamera.Click(t.gameObject));
	}

	/// <summary>
	/// Tests read this to tell whether Buy or Upgrade can be pressed for the ship on show.
	/// </summary>
	static bool Enabled(GameObject button) { return button.GetComponent<UIButton>().isEnabled; }

	[Fact]
	public void J20_HangarShowsCurrentMainAndSub()
	{
		// The sub index is put in PlayerPrefs before OnInit, so the player is built with sub 2
		// current and the show is expected to put it on both sides.
		PlayerPrefs.SetString("subShipIdx", "2");
		Global.PlayerInfo.OnInit(new RES_INIT());
		HangarUIManager m = Hangar();
		HangarPlaneShow show = m.m_PlaneShow;
		Assert.Equal(new[] { "PLANE_1001", "SUB_102", "SUB_102" }, new[] { show.MainPlaneTextureSprite.spriteName, show.SubPlaneTextureSpriteL.spriteName, show.SubPlaneTextureSpriteR.spriteName });
		Assert.True(show.SubPlaneTextureSpriteL.enabled && show.SubPlaneTextureSpriteR.enabled);
		Assert.True(show.MainPlaneTextureSprite.gameObject.activeSelf && show.SubPlaneTextureSpriteL.gameObject.activeSelf && show.SubPlaneTextureSpriteR.gameObject.activeSelf);
		Assert.False(m.m_MainPlaneGrid.activeSelf || m.m_SubPlaneGrid.activeSelf);
		Assert.False(m.UpgradePanel.GetComponent<PartsUpgradePanel>().m_UpgradeList.activeSelf);
		// the main ship shown is owned: upgrade, not buy
		Assert.True(Enabled(m.m_BuyAndUpgrade.PanelMainButton_Upgrade));
		Assert.False(Enabled(m.m_BuyAndUpgrade.PanelMainButton_Buy));
		NoExceptions();
	}

	[Fact]
	public void J21_PlaneChangeAndBackToMain()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		// Ship 3 is unlocked by hand so it can be chosen and saved. Ship 4 stays locked for the
		// case where a locked ship is only viewed.
		p.Inventory.FindMainShip(3).IsLocked = false;
		HangarUIManager m = Hangar();

		Tap(m, "MainChange");
		Assert.True(m.m_MainPlaneGrid.activeSelf && m.m_PlaneAreaSmall.activeSelf);
		Assert.False(m.m_SubPlaneGrid.activeSelf || m.m_MainPlaneArea.activeSelf || m.m_Texture.activeSelf);
		Tap(m, "MainGrid/3");
		Assert.Equal(3, p.CurrentMainShip.Idx);
		// Choosing an owned ship saves its Idx as a string under mainShipIdx.
		Assert.Equal("3", PlayerPrefs.GetString("mainShipIdx"));
		Assert.Equal("PLANE_1011", m.m_PlaneShow.MainPlaneTextureSprite.spriteName);

		// a locked ship is shown with Buy; back puts the last owned one back
		Tap(m, "MainGrid/4");
		Assert.Equal("PLANE_1101", m.m_PlaneShow.MainPlaneTextureSprite.spriteName);
		Assert.True(Enabled(m.m_BuyAndUpgrade.PanelMainButton_Buy));
		// the locked choice is not saved: a new run starts on the last owned ship
		PlayerInfo q = new PlayerInfo();
		// q is a separate PlayerInfo reading the same PlayerPrefs, so it reflects what was saved,
		// not what p holds.
		q.OnInit(new RES_INIT());
		Assert.Equal(3, q.CurrentMainShip.Idx);
		Tap(m, "Back");
		Assert.Equal(3, p.CurrentMainShip.Idx);
		Assert.Equal("PLANE_1011", m.m_PlaneShow.MainPlaneTextureSprite.spriteName);
		Assert.True(m.m_MainPlaneArea.activeSelf && m.m_Texture.activeSelf);
		Assert.False(m.m_MainPlaneGrid.activeSelf || m.m_PlaneAreaSmall.activeSelf);

		Tap(m, "SubChange");
		Assert.True(m.m_SubPlaneGrid.activeSelf && !m.m_MainPlaneGrid.activeSelf);
		Tap(m, "SubGrid/2");
		Assert.Equal(2, p.CurrentSub.Idx);
		Assert.Equal("0", PlayerPrefs.GetString("subShipIdx"));
		Tap(m, "Back");
		Assert.Null(p.CurrentSub);
		NoExceptions();
	}

	[Fact]
	public void J22_UpgradeAndUnlock()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		// 600 core covers the first weapon upgrade at 500, which leaves 100. That is short of the
		// next price of 1000, so the second tap is refused.
		p.Core = 600;
		HangarUIManager m = Hangar();
		List<string> asked = new List<string>();
		// Every pay request records its code and answers false, so no money-priced ship is paid
		// for in this test.
		CarrierPay.Answer = code => { asked.Add(code); return false; };

		Tap(m, "BuyAndUpgrade/Upgrade");
		UILabel price = m.UpgradePanel.GetComponentInChildren<UILabel>();
		Assert.Equal("500", price.text);
		Tap(m, "UpgradePanel/List/eMain_Weapon");
		Assert.Equal(new[] { 100, 100102 }, new[] { p.Core, p.CurrentMainShip.Weapon.Id });
		Assert.Equal("1000", price.text);
		// too little core for the next level: refused
		Tap(m, "UpgradePanel/List/eMain_Weapon");
		Assert.Equal(new[] { 100, 100102 }, new[] { p.Core, p.CurrentMainShip.Weapon.Id });
		Tap(m, "Close");
		Assert.False(m.UpgradePanel.GetComponent<PartsUpgradePanel>().m_UpgradeList.activeSelf);

		// a core-priced ship is unlocked for its price; a money-priced one goes to the pay stand-in, unpaid
		p.Core = 3000;
		Tap(m, "MainChange");
		Tap(m, "MainGrid/2");
		Tap(m, "BuyAndUpgrade/Buy");
		Assert.Equal(0, p.Core);
		Assert.False(p.CurrentMainShip.IsLocked);
		Assert.True(Enabled(m.m_BuyAndUpgrade.PanelMainButton_Upgrade));
		Tap(m, "MainGrid/4");
		Tap(m, "BuyAndUpgrade/Buy");
		// Ship 4's Buy goes to CarrierPay with its pay code. Because the answer is false, the ship
		// stays locked.
		Assert.Equal(new[] { "PAY_CODE_MAIN_1" }, asked);
		Assert.True(p.CurrentMainShip.IsLocked);

		// what a new run loads
		PlayerPrefs.Save();
		// Saving and then reloading makes q read only what reached storage. So the upgraded
		// weapon, ship 2's unlock and the current Idx 2 must each have been saved.
		UnityHost.ReloadPlayerPrefs();
		PlayerInfo q = new PlayerInfo();
		q.OnInit(new RES_INIT());
		Assert.Equal(100102, q.Inventory.FindMainShip(1).Weapon.Id);
		Assert.False(q.Inventory.FindMainShip(2).IsLocked);
		Assert.Equal(2, q.CurrentMainShip.Idx);
		// Ship 4 was only viewed, never bought, so it loads locked and the saved current ship is
		// still 2.
		Assert.True(q.Inventory.FindMainShip(4).IsLocked);

		// a messageFade popup over the upgrade panel hides its mask while open
		GameObject fade = Make("Fade", m.gameObject);
		// Fade is made inactive before messageFade is added, so its enable happens only at the
		// SetActive(true) below, after all its fields are set.
		fade.SetActive(false);
		messageFade f = fade.AddComponent<messageFade>();
		f.m_SpriteBG = Label<UISprite>("BG", fade);
		f.m_SpriteKuang = Label<UISprite>("Kuang", fade);
		f.m_SpriteMan = Label<UISprite>("Man", fade);
		f.m_Message = Label<UILabel>("Message", fade);
		GameObject mask = m.UpgradePanel.GetComponent<PartsUpgradePanel>().maskMcLocal;
		fade.SetActive(true);
		Assert.False(mask.activeSelf);
		fade.SetActive(false);
		Assert.True(mask.activeSelf);
		NoExceptions();
	}
}
