/*
 * Base MonoBehaviour for item slots; it declares no members.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemSlot : MonoBehaviour
{
}
