/*
 * Claim button handler for an achievement row. It decodes the saved proChengJiuInfo, grants the
 * reward for the parent row's ItemType using the same formulas that ChengJiuItem displays, and
 * increments that row's claim counter. It then saves the record and refreshes the row and the
 * bottom UI. It does not check the target itself; only the row's button being enabled, set by
 * UpdateItem, decides whether a claim can happen.
 */
using UnityEngine;

public class ClickChengJiuItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		string info = PlayerPrefs.GetString("ChengJiuInfo");
		byte[] data = ProtoManager.Instance.StringToBytes(info);
		proChengJiuInfo cinfo = ProtoManager.Instance.ToObj<proChengJiuInfo>(data);

		// The button must be a direct child of the object carrying ChengJiuItem, since ItemType is
		// read from the parent.
		ChengJiuItem item = transform.parent.GetComponent<ChengJiuItem>();
		//总飞行次数
		if (item.ItemType == 1)
		{
			// The reward is computed from the counter before it is incremented. For type 1 with n
			// = 2, 150 Core is granted and added to CurrentTotalCore, and n becomes 3.
			Global.PlayerInfo.Core += 50 + (cinfo.CurrentPlayTimeGet) * 50;
			cinfo.CurrentTotalCore += 50 + (cinfo.CurrentPlayTimeGet) * 50;
			cinfo.CurrentPlayTimeGet++;
		}
		//金币获得总数
		else if (item.ItemType == 2)
		{
			int coin = 50 + (cinfo.CurrentCoreGet) * 50;
			if (coin > 200)
			{
				coin = 200;
			}
			Global.PlayerInfo.Core += coin;
			cinfo.CurrentTotalCore += coin;
			cinfo.CurrentCoreGet++;
		}
		//总击落达到
		else if (item.ItemType == 3)
		{
			Global.PlayerInfo.Core += 100 + (cinfo.CurrentPlaneDestroyGet) * 100;
			cinfo.CurrentTotalCore += 100 + (cinfo.CurrentPlaneDestroyGet) * 100;
			cinfo.CurrentPlaneDestroyGet++;
		}
		//BOSS击落达到
		else if (item.ItemType == 4)
		{
			// The item reward is added to the integer stored under "ItemBomb", which must already
			// hold a number, since int.Parse throws on the empty string PlayerPrefs returns for a
			// missing key. The new count is then saved and also pushed into the inventory with
			// SetStoreItem.
			int boss = int.Parse(PlayerPrefs.GetString("ItemBomb"));
			boss += 1 + (cinfo.CurrentBossDestroyGet) * 2;
			PlayerPrefs.SetString("ItemBomb", boss.ToString());
			cinfo.CurrentBossDestroyGet++;
			
			Global.PlayerInfo.Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, boss);
		}
		//单次击落达到
		else if (item.ItemType == 5)
		{
			int danci = int.Parse(PlayerPrefs.GetString("ItemBomb"));
			danci += 1 + (cinfo.CurrentPlaneDestroyOnceGet) * 2;
			PlayerPrefs.SetString("ItemBomb", danci.ToString());
			cinfo.CurrentPlaneDestroyOnceGet++;
			
			Global.PlayerInfo.Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, danci);
		}
		//钻石获得总数
		else if (item.ItemType == 6)
		{
			Global.PlayerInfo.Crystal += 5 + (cinfo.CurrentCrystalGet) * 5;
			cinfo.CurrentTotalCrystal += 5 + (cinfo.CurrentCrystalGet) * 5;
			cinfo.CurrentCrystalGet++;
		}
		//体力消耗达到
		else if (item.ItemType == 7)
		{
			// Type 7 works the same way on "ItemMagneticShield" and the MagneticRange inventory
			// slot.
			int tili = int.Parse(PlayerPrefs.GetString("ItemMagneticShield"));
			tili += 1 + (cinfo.CurrentTiliGet) * 2;
			PlayerPrefs.SetString("ItemMagneticShield", tili.ToString());
			cinfo.CurrentTiliGet++;
			
			Global.PlayerInfo.Inventory.SetStoreItem(STOREITEM_VALUETYPE.MagneticRange, tili);
		}

		// Saved before UpdateItem runs, because UpdateItem reads the record back from PlayerPrefs
		// to show the next tier.
		data = ProtoManager.Instance.ToBytes<proChengJiuInfo>(cinfo);
		info = ProtoManager.Instance.BytesToString(data);
		PlayerPrefs.SetString("ChengJiuInfo", info);

		item.UpdateItem();
		QUseNetworkHelper.Get.BottomUIUpdate();
	}
}
