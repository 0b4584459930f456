using UnityEngine;

// One shop entry's checkbox: which store entry (or billing entry for crystals) it buys, and its kind.
public class ItemShopBtn : MonoBehaviour
{
    public int RealIndex;
    public STORE_UITYPE ItemType;
}
