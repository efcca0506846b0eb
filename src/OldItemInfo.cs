using UnityEngine;

/// <summary>
/// A slot's link to one cell: which inventory it belongs to and the index in it.
/// </summary>
public class OldItemInfo
{
    /// <summary>
    /// Référence vers l'inventaire de l'item.
    /// </summary>
    [SerializeField] public OldInventory inventory;
    /// <summary>
    /// Place de l'item dans l'inventaire.
    /// </summary>
    [SerializeField] public int index;

    /// <summary>
    /// Constructeur de l'infromation d'un item.
    /// </summary>
    /// <param name="_inventory">Inventaire.</param>
    /// <param name="_index">Position dans l'inventaire.</param>
    public OldItemInfo(OldInventory _inventory, int _index)
    {
        inventory = _inventory;
        index = _index;
    }
}
