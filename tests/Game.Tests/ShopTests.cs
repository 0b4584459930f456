/*
 * Exercises the lobby store, the goods cell, the battle shop and Google billing against
 * Global.PlayerInfo, after OnInit on an empty RES_INIT. Each test clicks the built UI through
 * UICamera. It then checks core, crystals, tickets, inventory, saved PlayerPrefs and the text in
 * the shared CommonMessageBox. CarrierPay.Answer records each pay code it is asked for and decides
 * whether that purchase counts as paid, and GoogleIAB.store supplies billing purchases.
 * Persistence is checked by saving and reloading PlayerPrefs and running OnInit on a new
 * PlayerInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopTests : TestBase
{
	// the lobby's UI root (UICamera) with the shared message box
	static GameObject UiRoot(out CommonMessageBox box)
	{
		GameObject root = Make("UI Root", null, typeof(UICamera));
		box = MessageBox(root);
		return root;
	}

	/// <summary>
	/// Asserts compare against the message table's text for an id rather than against fixed
	/// strings.
	/// </summary>
	static string Msg(int id) { return QGameDataMgr.Get.FindMessage(id).Context; }


	// the lobby's bottom menu (a button per shop kind) and its store panel: kind tabs, three grids, Buy button, core view
	static ItemShopPanel Shop(GameObject root)
	{
		GameObject bottom = Make("CommonBottomMenu", root);
		bottom.tag = "UI_CommonBottomMenu";
		CommonBottomMenu menu = bottom.AddComponent<CommonBottomMenu>();
		menu.StarText = Make("StarText", bottom, typeof(UILabel), typeof(CommonBottomStarText)).GetComponent<CommonBottomStarText>();
		// There is one button per kind, named after its EventType so that Kind can find it by
		// name.
		foreach (CommonBottomMenu.EventType e in new[] { CommonBottomMenu.EventType.Event_CoreBuy, CommonBottomMenu.EventType.Event_CrystalBuy, CommonBottomMenu.EventType.Event_StarBuy })
			Make(e.ToString(), bottom, typeof(CommonBottomEventHandler)).GetComponent<CommonBottomEventHandler>().eventType = e;
		ItemShopPanel shop = StorePanel(root);
		menu.BuyStorePanel = shop.gameObject;
		// The core balance is read from the Label under StoreCoreView.
		Label<UILabel>("Label", Make("StoreCoreView", shop.gameObject, typeof(StoreCoreView)));
		return shop;
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so the kind buttons must be active when this is
	/// called.
	/// </summary>
	static void Kind(CommonBottomMenu.EventType e) { UICamera.Click(GameObject.Find(e.ToString())); }

	// a shop entry: a radio checkbox of its grid naming the store (or billing) entry it buys
	static GameObject Entry(GameObject grid, int index, STORE_UITYPE type)
	{
		GameObject go = Make("Item" + index, grid, typeof(UICheckbox), typeof(ItemShopBtn));
		// Sharing the grid as radio root means that checking one entry unchecks the others in the
		// same grid.
		go.GetComponent<UICheckbox>().radioButtonRoot = grid.transform;
		go.GetComponent<ItemShopBtn>().RealIndex = index;
		go.GetComponent<ItemShopBtn>().ItemType = type;
		return go;
	}

	static void Buy(GameObject entry, GameObject button)
	{
		// Clicks the entry only while it is unchecked, so that entry is always the checked one
		// when the buy button is clicked.
		if (!entry.GetComponent<UICheckbox>().isChecked) UICamera.Click(entry);
		UICamera.Click(button);
	}

	[Fact]
	public void Save_FirstRunAndSavedPlayerLoad()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		// A first run with no save gives 0 core, 1000 crystals, 5 tickets and 0 exp. Ship 1 is
		// current and unlocked, ship 2 is locked, there is no sub ship and store item 7 is at 0.
		Assert.Equal(new[] { 0, 1000, 5, 0 }, new[] { p.Core, p.Crystal, p.GameTicket.Quantity, p.exp });
		Assert.Equal(1, p.CurrentMainShip.Idx);
		Assert.False(p.CurrentMainShip.IsLocked);
		Assert.True(p.Inventory.FindMainShip(2).IsLocked);
		Assert.Null(p.CurrentSub);
		Assert.Equal(0, p.Inventory.FindStoreItem(7).Quantity);

		// InitDataTool writes the save its scene settings list (ships as protobuf); the run ends and a new run loads it
		GameObject go = Make("InitDataTool");
		// The tool stays inactive while its lists are set, so its Awake sees them on
		// SetActive(true). Keys and values pair by index, and MainShip and SubShip get empty
		// values.
		go.SetActive(false);
		InitDataTool tool = go.AddComponent<InitDataTool>();
		tool.m_lstKey = new List<string> { "Core", "Crystal", "GameTicket.Quantity", "expRole", "ItemBomb", "mainShipIdx", "subShipIdx", "MainShip", "SubShip" };
		tool.m_lstValue = new List<string> { "2500", "40", "3", "350", "4", "1", "3", "", "" };
		go.SetActive(true);
		// After saving and reloading PlayerPrefs, a new PlayerInfo reads the save as a fresh start
		// would.
		PlayerPrefs.Save();
		UnityHost.ReloadPlayerPrefs();

		PlayerInfo q = new PlayerInfo();
		q.OnInit(new RES_INIT());
		// The new player has core 2500, 40 crystals, 3 tickets and exp 350, and the ItemBomb value
		// of 4 becomes store item 7's quantity while store item 1 stays 0. Ship 2 carries its
		// weapon and bomb ids but is still locked.
		Assert.Equal(new[] { 2500, 40, 3, 350 }, new[] { q.Core, q.Crystal, q.GameTicket.Quantity, q.exp });
		Assert.Equal(1001, q.CurrentMainShip.Id);
		MainShipInfo ship = q.Inventory.FindMainShip(2);
		Assert.Equal(new[] { 1002, 100201, 100201 }, new[] { ship.Id, ship.Weapon.Id, ship.Bomb.Id });
		Assert.True(ship.IsLocked);
		Assert.Equal(new[] { 121, 12101 }, new[] { q.CurrentSub.Id, q.CurrentSub.LevelId });
		Assert.Equal(4, q.Inventory.FindStoreItem(7).Quantity);
		Assert.Equal(0, q.Inventory.FindStoreItem(1).Quantity);
		NoExceptions();
	}

	[Fact]
	public void J17_ShopBuyButtonBuysCheckedEntry()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		// 1000 core is enough for exactly one 500-core item 11.
		p.Core = 1000;
		CommonMessageBox box;
		ItemShopPanel shop = Shop(UiRoot(out box));
		GameObject item = Entry(shop.CoreGrid, 11, STORE_UITYPE.StoreItem);
		GameObject corePack = Entry(shop.CoreGrid, 1, STORE_UITYPE.CoreBuy);
		GameObject starPack = Entry(shop.StarGrid, 3, STORE_UITYPE.StarBuy);
		GameObject crystals = Entry(shop.CrystalGrid, 3, STORE_UITYPE.CrystalBuy);
		List<string> asked = new List<string>();
		// Every carrier pay answers unpaid and records the code it was asked for.
		CarrierPay.Answer = code => { asked.Add(code); return false; };
		yidongManager.Instance.Init();
		UnityHost.Frame();

		Kind(CommonBottomMenu.EventType.Event_CoreBuy);
		// The core kind shows only the core grid and checks the CoreBuy tab.
		Assert.True(shop.CoreGrid.activeSelf && !shop.StarGrid.activeSelf && !shop.CrystalGrid.activeSelf);
		Assert.True(shop.myTabStore.transform.FindChild("CoreBuy").GetComponent<UICheckbox>().isChecked);
		Buy(item, shop.BuyButton);
		// Store entry 11 takes 500 of the 1000 core and adds one of store item 1. Both the
		// ItemScoreBonus and Core prefs are saved at once, and the core view shows 500.
		Assert.Equal(500, p.Core);
		Assert.Equal(1, p.Inventory.FindStoreItem(1).Quantity);
		Assert.Equal("1", PlayerPrefs.GetString("ItemScoreBonus"));
		Assert.Equal("500", PlayerPrefs.GetString("Core"));
		Assert.Equal("500", shop.transform.FindChild("StoreCoreView").FindChild("Label").GetComponent<UILabel>().text);

		// core, star and crystal packs go to the pay stand-in, which answers unpaid: nothing is granted
		Buy(corePack, shop.BuyButton);
		Kind(CommonBottomMenu.EventType.Event_StarBuy);
		Assert.True(shop.StarGrid.activeSelf && !shop.CoreGrid.activeSelf);
		Buy(starPack, shop.BuyButton);
		Kind(CommonBottomMenu.EventType.Event_CrystalBuy);
		Assert.True(shop.CrystalGrid.activeSelf && !shop.StarGrid.activeSelf);
		Buy(crystals, shop.BuyButton);
		// The codes are asked in buy order, one for each pack.
		Assert.Equal(new[] { "PAY_CODE_SHOP_1", "PAY_CODE_SHOP_3", "PAY_CODE_CRYSTAL" }, asked);
		Assert.Equal(new[] { 500, 5, 1000 }, new[] { p.Core, p.GameTicket.Quantity, p.Crystal });

		// whatever the store sells for core or crystals is still held by a new run
		p.Core = p.Crystal = 100000;
		List<QDataStore> sold = new List<QDataStore>();
		foreach (QDataStore row in QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore).Values)
			if (row.PriceType != BUY_TYPE.Money) { sold.Add(row); Buy(Entry(shop.CrystalGrid, row.StoreID, STORE_UITYPE.StoreItem), shop.BuyButton); }
		PlayerPrefs.Save();
		UnityHost.ReloadPlayerPrefs();
		PlayerInfo q = new PlayerInfo();
		q.OnInit(new RES_INIT());
		foreach (QDataStore row in sold)
			Assert.True(q.Inventory.FindStoreItem(row.StoreItemID).Quantity > 0, row.GoodsName);
		NoExceptions();
	}

	[Fact]
	public void Shop_RefusalsShowMessageAndOfferShop()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		p.Core = 100;
		p.Crystal = 0;
		CommonMessageBox box;
		ItemShopPanel shop = Shop(UiRoot(out box));
		GameObject item = Entry(shop.CoreGrid, 11, STORE_UITYPE.StoreItem);
		GameObject crystalItem = Entry(shop.CoreGrid, 15, STORE_UITYPE.StoreItem);
		UnityHost.Frame();
		Kind(CommonBottomMenu.EventType.Event_CoreBuy);

		UICamera.Click(shop.BuyButton);
		// Buy with nothing checked shows message 91.
		Assert.Equal(Msg(91), Shown(box));
		Buy(item, shop.BuyButton);
		// 100 core cannot pay 500 for item 11, so message 12 appears as an OK/NO box and nothing
		// is taken or given.
		Assert.Equal(Msg(12), Shown(box));
		Assert.Equal(CommonMessageBox.MessageType.Message_OK_NO, box.MsgType);
		Assert.Equal(new[] { 100, 0 }, new[] { p.Core, p.Inventory.FindStoreItem(1).Quantity });

		p.Core = 1000;
		p.Inventory.SetStoreItem(STOREITEM_VALUETYPE.ScoreBonus, 99);
		// Holding 99 score bonuses refuses even an affordable buy, showing message 19 with the
		// item name filled in.
		UICamera.Click(shop.BuyButton);
		Assert.Equal(string.Format(Msg(19), "Score Bonus"), Shown(box));
		Assert.Equal(new[] { 1000, 99 }, new[] { p.Core, p.Inventory.FindStoreItem(1).Quantity });

		// too few crystals: message 13, and its OK opens the crystal shop
		Buy(crystalItem, shop.BuyButton);
		Assert.Equal(Msg(13), Shown(box));
		TapOk(box);
		// OK also points the Buy button's ParentGrid at the crystal grid, so the next Buy acts on
		// crystal entries.
		Assert.True(shop.CrystalGrid.activeSelf && !shop.CoreGrid.activeSelf);
		Assert.Same(shop.CrystalGrid, shop.BuyButton.GetComponent<ItemShopBuyBtn>().ParentGrid);
		NoExceptions();
	}

	[Fact]
	public void J18_GoodsCellAndBattleItemBuy()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		p.Core = 1000;
		CommonMessageBox box;
		GameObject root = UiRoot(out box);
		ItemShopPanel shop = Shop(root);
		GameObject cell = Make("Goods", root, typeof(ItemGoods));
		UILabel price = Label<UILabel>("PriceLabel", cell);
		UISlicedSprite priceIcon = Label<UISlicedSprite>("PriceIcon", cell), count = Label<UISlicedSprite>("CountSprite", cell), icon = Label<UISlicedSprite>("ItemIcon", cell);
		GameObject buy = Make("BuyButton", cell, typeof(ItemGoodsBuy));
		GameObject ctx = Make("Context", root, typeof(ItemShopContext));
		UILabel ctxPrice = Label<UILabel>("CoreCountLabel", ctx), ctxName = Label<UILabel>("ItemName", ctx), ctxText = Label<UILabel>("ItemContext", ctx);
		UnityHost.Frame();

		cell.GetComponent<ItemGoods>().SetGoods(11);
		// SetGoods takes store entry 11 and shows its 500 price, gold price icon, count sprite and
		// item icon. SetItem takes store item 1 and shows the same item's price, name and text.
		Assert.Equal(new[] { "500", "Gold", "SHOP_ICO_X1", "ITEM_SCORE" }, new[] { price.text, priceIcon.spriteName, count.spriteName, icon.spriteName });
		ctx.GetComponent<ItemShopContext>().SetItem(1);
		Assert.Equal(new[] { "500", "Score Bonus", "Score +10% for one flight." }, new[] { ctxPrice.text, ctxName.text, ctxText.text });

		// the confirm (86), then the core that the cell shows, paid once: the carrier pay (set paid here) is not asked
		List<string> asked = new List<string>();
		// Answering paid here means the empty asked list proves that core goods never go through
		// carrier pay.
		CarrierPay.Answer = code => { asked.Add(code); return true; };
		UICamera.Click(buy);
		// The first click only asks for confirmation, so core stays 1000 until OK takes the 500.
		Assert.Equal(Msg(86), Shown(box));
		Assert.Equal(1000, p.Core);
		TapOk(box);
		Assert.Equal(new[] { 500, 1 }, new[] { p.Core, p.Inventory.FindStoreItem(1).Quantity });
		Assert.Empty(asked);

		// the battle shop: nothing checked is message 91; a checked item is bought
		GameObject fight = Make("FightShop", root);
		GameObject bomb = Entry(fight, 17, STORE_UITYPE.StoreItem);
		GameObject corePack = Entry(fight, 1, STORE_UITYPE.CoreBuy), starPack = Entry(fight, 3, STORE_UITYPE.StarBuy);
		GameObject fightBuy = Make("Buy", fight, typeof(FightBuyItemClick));
		fightBuy.GetComponent<FightBuyItemClick>().MessageBox = box;
		UICamera.Click(fightBuy);
		Assert.Equal(Msg(91), Shown(box));
		Buy(bomb, fightBuy);
		// Bomb entry 17 takes 800 of the 1000 core, leaving 200, and saves the ItemBomb pref as 1.
		Assert.Equal(200, p.Core);
		Assert.Equal("1", PlayerPrefs.GetString("ItemBomb"));
		p.Core = 1000;
		// With 99 bombs held, the buy is refused with message 19 naming "Bomb", and core and bombs
		// are unchanged.
		p.Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, 99);
		UICamera.Click(fightBuy);
		Assert.Equal(string.Format(Msg(19), "Bomb"), Shown(box));
		Assert.Equal(new[] { 1000, 99 }, new[] { p.Core, p.Inventory.FindStoreItem(7).Quantity });
		// core and star packs go to the pay stand-in, which answers unpaid: nothing is granted
		CarrierPay.Answer = code => { asked.Add(code); return false; };
		Buy(corePack, fightBuy);
		Buy(starPack, fightBuy);
		Assert.Equal(new[] { "PAY_CODE_SHOP_1", "PAY_CODE_SHOP_3" }, asked);
		Assert.Equal(new[] { 1000, 5 }, new[] { p.Core, p.GameTicket.Quantity });
		p.Core = 0;

		// too little core: message 12, and its OK opens the core shop
		NGUITools.SetActive(shop.gameObject, false);
		UICamera.Click(buy);
		Assert.Equal(Msg(12), Shown(box));
		TapOk(box);
		Assert.True(shop.gameObject.activeSelf && shop.CoreGrid.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void J19_GoogleBillingUnpaidGrantsNothing()
	{
		PlayerInfo p = Global.PlayerInfo;
		p.OnInit(new RES_INIT());
		// Only the parts billing uses are built: a purchase listener, a crystal grid and a buy
		// button bound to that grid.
		GameObject root = Make("UI Root", null, typeof(UICamera));
		Make("PurchaseEventListener", root, typeof(PurchaseEventListener));
		GameObject grid = Make("CrystalGrid", root);
		GameObject buy = Make("BuyButton", root, typeof(ItemShopBuyBtn));
		buy.GetComponent<ItemShopBuyBtn>().ParentGrid = grid;
		GameObject entry = Entry(grid, 3, STORE_UITYPE.CrystalBuy);
		UnityHost.Frame();

		// the checked entry, then the billing confirm's answer
		Buy(entry, buy);
		buy.SendMessage("RecvFunc", true);
		// Answering the confirm with true records entry 3 as BuyItemIndex. Before GoogleIAB.store
		// is set, the crystals stay at 1000.
		Assert.Equal(3, Global.ShopBuyMsg.BuyItemIndex);
		Assert.Equal(1000, p.Crystal);

		// Once the store returns a purchase for the sku, the same answer adds billing row 3's
		// crystals.
		GoogleIAB.store = sku => new GooglePurchase { productId = sku, signature = "s", originalJson = "{}" };
		buy.SendMessage("RecvFunc", true);
		Assert.Equal(1000 + QGameDataMgr.Get.FindBilling(3).Crystal, p.Crystal);
		NoExceptions();
	}
}
