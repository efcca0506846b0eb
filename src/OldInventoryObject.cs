/*
 * Opens the transfer menu on this object's OldInventory once the player reaches it, through the
 * onPlayerTrigger event of Interactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class OldInventoryObject : Interactive {
    /// <summary>
    /// Canvas.
    /// </summary>
    [SerializeField] OldTransfertMenu transfertMenu;

    OldInventory inventory;

    private void Start() {
        inventory = GetComponent<OldInventory>();
        onPlayerTrigger += DisplayCanvas;
        base.Start();
    }

    private void OnDestroy() {
        onPlayerTrigger -= DisplayCanvas;
        base.OnDestroy();
    }

    private void DisplayCanvas() {
        transfertMenu.stockInventory = inventory;
        transfertMenu.gameObject.SetActive(true);
        movePlayer.ResetDestination();
        GameManager.Instance.DisableRaycast();
        // A time scale of 0 freezes scaled-time gameplay while the menu stays open.
        Time.timeScale = 0f;
    }
}
