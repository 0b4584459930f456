/*
 * Empty component with no behaviour; it only provides an attachable type.
 */
using UnityEngine;

public class Engine : MonoBehaviour
{
}
