/*
 * Sub-weapon (wingman) mount of a player ship: holds the ship's MainShipInfo and, at start, starts the
 * wingmen (FollowObject) placed under the ship.
 */
using UnityEngine;

public class SubWeaponEquip : MonoBehaviour
{
    public MainShipInfo mainShipInfo;

    void Start()
    {
        foreach (FollowObject wingman in GetComponentsInChildren<FollowObject>())
        {
            wingman.Init();
        }
    }
}
