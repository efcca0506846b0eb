/*
 * An ItemSlot subtype that declares no members of its own.
 */
using UnityEngine;

public class InventorySlot : ItemSlot
{
    
}
