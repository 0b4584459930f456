/*
 * A weapon mounted on a ship or wingman.
 */
using UnityEngine;

public class WeaponChild : MonoBehaviour
{
}
