/*
 * Mount of a ship's weapons (WeaponChild).
 */
using UnityEngine;

public class WeaponChildEquip : MonoBehaviour
{
}
