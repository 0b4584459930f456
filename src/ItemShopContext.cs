/*
 * Fills a detail view's price, name and description labels for one item. SetItem maps the given
 * store item ID to its in-game store entry through GetInGameStoreID. It then takes the price from
 * that entry and the name and description from the item data, skipping any label child that is
 * missing.
 */
using UnityEngine;

public class ItemShopContext : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Linear scan that returns the StoreID of the first store entry whose StoreItemID matches and
	/// whose TotalCount is 1, or 0 if none matches.
	/// </summary>
	private int GetInGameStoreID(int StoreID)
	{
		DataTableType StoreItemDataTable = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore);
		
		foreach(QDataStore storeItem in StoreItemDataTable.Values)
		{
			if(StoreID == storeItem.StoreItemID && 1 == storeItem.TotalCount)
			{
				return storeItem.StoreID;
			}
		}
		
		return 0;
	}
	
	public void SetItem(int StoreID)
	{
		int InGameStoreID = GetInGameStoreID(StoreID);
		
		QDataStore StoreData = QGameDataMgr.Get.FindStoreData(InGameStoreID);
		QDataStoreItem ItemData = QGameDataMgr.Get.FindStoreItemData(StoreID);
		
		// Both lookups must succeed; otherwise no label is touched and each keeps its previous
		// text.
		if(StoreData != null && ItemData != null)
		{	
			Transform PriceLabel = transform.FindChild("CoreCountLabel");
			if(null != PriceLabel) 
			{
				UILabel Price = PriceLabel.gameObject.GetComponent<UILabel>();
				if(null != Price)
				{
					Price.text = StoreData.Price.ToString();
				}
			}
			
			Transform NameLabel = transform.FindChild("ItemName");
			if(null != NameLabel) 
			{
				UILabel Name = NameLabel.gameObject.GetComponent<UILabel>();
				if(null != Name)
				{
					Name.text = ItemData.ItemName;
				}
			}
			
			Transform ContextLabel = transform.FindChild("ItemContext");
			if(null != ContextLabel) 
			{
				UILabel Context = ContextLabel.gameObject.GetComponent<UILabel>();
				if(null != Context)
				{
					Context.text = ItemData.ScriptDetail;
				}

			}
		}
	}

}
