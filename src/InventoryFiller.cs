/*
 * At Start, puts three "tomato" and two "PilouPilou" ingredients into the player inventory,
 * logging the next free index after each, then empties slot 2.
 */
using UnityEngine;

public class InventoryFiller : MonoBehaviour
{
    [SerializeField] Inventory playerInventory;

    private void Start()
    {
        // With five free slots, the tomatoes land in 4, 0 and 1, and the others in 2 and 3.
        for(int i = 0; i < 3; i++)
        {
            playerInventory.AddIngredient(DataBank.Instance.GetIngredient("tomato"), 4);
            Debug.Log(playerInventory.FirstEmpty());
        }
        for (int i = 0; i < 2; i++)
        {
            playerInventory.AddIngredient(DataBank.Instance.GetIngredient("PilouPilou"), playerInventory.FirstEmpty());
            Debug.Log(playerInventory.FirstEmpty());
        }
        playerInventory.TakeIngredient(2);
    }
}
