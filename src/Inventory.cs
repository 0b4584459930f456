/*
 * Holds the owned ships and store items. Ships are looked up by Idx and store items by Id; each
 * lookup returns the first match, or null when none matches. ItemInfo keeps only an id and a
 * quantity and reads its table row from QGameDataMgr each time Detail is read.
 */
using System.Collections.Generic;

// The player's owned main ships, sub ships and store items.
public class Inventory
{
    public List<MainShipInfo> MainShipList = new List<MainShipInfo>();
    private List<SubShipInfo> subShipList = new List<SubShipInfo>();
    private List<ItemInfo> storeItemList = new List<ItemInfo>();

    public void Clear()
    {
        MainShipList.Clear();
        subShipList.Clear();
        storeItemList.Clear();
    }

    public void Add(MainShipInfo ship)
    {
        MainShipList.Add(ship);
    }

    public void Add(SubShipInfo ship)
    {
        subShipList.Add(ship);
    }

    public MainShipInfo FindMainShip(int idx)
    {
        return MainShipList.Find(s => s.Idx == idx);
    }

    public SubShipInfo FindSubShip(int idx)
    {
        return subShipList.Find(s => s.Idx == idx);
    }

    public ItemInfo FindStoreItem(int storeItemId)
    {
        return storeItemList.Find(i => i.Id == storeItemId);
    }

    // Sets the quantity of the store item of that kind, adding the item when it is not held yet.
    public void SetStoreItem(STOREITEM_VALUETYPE type, int quantity)
    {
        // Each comparison reads the item's Detail, which is a table lookup. A new item takes the
        // Id of the StorageItem row of that value type.
        ItemInfo item = storeItemList.Find(i => i.Detail.ValueType == type);
        if (item == null)
        {
            item = new ItemInfo() { Id = QGameDataMgr.Get.FindStoreItemData(STORE_RETURN_TYPE.StorageItem, type).ID };
            storeItemList.Add(item);
        }
        // The quantity is replaced, not added to. An item held as 3 becomes 5 after
        // SetStoreItem(type, 5).
        item.Quantity = quantity;
    }
}

public class ItemInfo
{
    public int Id { get; set; }
    public int Quantity { get; set; }

    public QDataStoreItem Detail
    {
        get { return QGameDataMgr.Get.FindStoreItemData(Id); }
    }
}
