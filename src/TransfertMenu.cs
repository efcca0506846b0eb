/*
 * Component holding a player inventory panel and one other item panel.
 */
using UnityEngine;

public class TransfertMenu : MonoBehaviour
{
    InventoryPanel playerPanel;
    ItemPanel otherPanel;
}
