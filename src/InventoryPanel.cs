/*
 * Item panel tied to an Inventory, with a Refresh override whose body is empty.
 */
using UnityEngine;

public class InventoryPanel : ItemPanel
{
    Inventory inventory;

    protected override void Refresh()
    {
    }
}
