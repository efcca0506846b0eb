using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts starting items into the first listed inventory when the game begins.
/// </summary>
public class OldInventoryFiller : MonoBehaviour
{
    /// <summary>
    /// Liste d'inventaires (Utilisé pour remplir les inventaires en début de partie).
    /// </summary>
    [SerializeField] List<OldInventory> inventories = new List<OldInventory>();


    private void Start()
    {
        FillInventory();
    }


    /// <summary>
    /// Méthode de remplissage d'inventaires.
    /// </summary>
    public void FillInventory()
    {
        // Needs an inventory at index 0 with a capacity of at least 3, since out-of-range indexer
        // writes are dropped silently.
        inventories[0][0] = DataBank.Instance.GetIngredient("tomato");
        inventories[0][1]  = DataBank.Instance.GetIngredient("zucchini");
        inventories[0][2]  = DataBank.Instance.GetIngredient("bread");
    }
}
