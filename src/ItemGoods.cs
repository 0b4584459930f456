/*
 * Fills one shop entry from store data looked up by ID. SetGoods sets the price text, a currency
 * icon, a count badge and the item icon on named child objects. It then passes the ID to the child
 * buy button, which looks the entry up again when clicked. A missing child or component is
 * skipped, and nothing changes when no store data is found.
 */
using UnityEngine;

public class ItemGoods : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetGoods( int storeID )
	{
		// A null result leaves every child as it was, so the entry keeps whatever it showed
		// before.
		QDataStore storeData = QGameDataMgr.Get.FindStoreData (storeID);

		if (storeData != null) {
			#region [PriceLabel]
			GameObject PriceLabel = Global.UtilFunction.GetChild (this.gameObject, "PriceLabel");
			if(null != PriceLabel)
			{
				#region PriceLabel Active
				UILabel oLabel = PriceLabel.GetComponent<UILabel>();
				if( null != oLabel )
				{
					oLabel.text = storeData.Price.ToString();
				}
				#endregion
			}
			#endregion
			#region [PriceIcon]
			GameObject PriceIcon = Global.UtilFunction.GetChild (this.gameObject, "PriceIcon");
			if(null != PriceIcon)
			{
				#region PriceIcon Active
				UISlicedSprite oPriceIcon = PriceIcon.GetComponent<UISlicedSprite>();
				if( null != oPriceIcon )
				{
					// A price type other than Core, Crystal or Money leaves the icon's previous
					// sprite in place.
					if(storeData.PriceType == BUY_TYPE.Core){
						oPriceIcon.spriteName = "Gold";
					}else if(storeData.PriceType == BUY_TYPE.Crystal){
						oPriceIcon.spriteName = "Crystal";
					}else if(storeData.PriceType == BUY_TYPE.Money){
						oPriceIcon.spriteName = "pic1_qbf";
					}
				}
				#endregion
			}
			#endregion
			#region [CountSprite]
			GameObject CountSprite = Global.UtilFunction.GetChild (this.gameObject, "CountSprite");
			if(null != CountSprite)
			{
				#region CountSprite Active
				UISlicedSprite oCountSprite = CountSprite.GetComponent<UISlicedSprite>();
				if( null != oCountSprite )
				{
					// Only counts of 1 and 10 have badge sprites; a count such as 5 keeps the
					// previous badge.
					if(storeData.TotalCount == 1){
						oCountSprite.spriteName = "SHOP_ICO_X1";
					}else if(storeData.TotalCount == 10){
						oCountSprite.spriteName = "SHOP_ICO_X10";
					}
				}
				#endregion
			}
			#endregion
			#region [ItemIcon]
			GameObject ItemIcon = Global.UtilFunction.GetChild (this.gameObject, "ItemIcon");
			if(null != ItemIcon)
			{
				#region ItemIcon Active
				UISlicedSprite oItemIcon = ItemIcon.GetComponent<UISlicedSprite>();
				if( null != oItemIcon )
				{
					// The resource name from store data is used directly as the sprite name.
					oItemIcon.spriteName = storeData.Icon_Resource;
				}
				#endregion
			}
			#endregion

			#region [BuyButton]
			GameObject BuyButton = Global.UtilFunction.GetChild (this.gameObject, "BuyButton");
			if(null != BuyButton)
			{
				#region BuyButton Active
				ItemGoodsBuy oBuyButton = BuyButton.GetComponent<ItemGoodsBuy>();
				if( null != oBuyButton )
				{
					// This call ties the buy button to this entry; SetGoodsID ignores 0, so an ID
					// of 0 leaves the button on its earlier goods.
					oBuyButton.SetGoodsID(storeID);
				}
				#endregion
			}
			#endregion
		}
	}
}
