using UnityEngine;

/// <summary>
/// UI slot that points at a single inventory cell through its OldItemInfo.
/// </summary>
public class OldItemSlot : MonoBehaviour
{
    /// <summary>
    /// Infomation de l'item actuellement dans le slot.
    /// </summary>
    [SerializeField] OldItemInfo info;

    /// <summary>
    /// Méthode de retrait de l'information.
    /// </summary>
    /// <returns>L'ingredient dans le inventaire correspondant à l'indexe dans l'info.</returns>
    public Ingredient RemoveItem()
    {    
        // Returns the item and empties the cell; the cell becomes empty whether or not it held
        // anything.
        Ingredient item = info.inventory[info.index];
        info.inventory[info.index] = DataBank.EmptyIngredient;
        return item;
    }

    /// <summary>
    /// Mutateur de l'information.
    /// </summary>
    public void ForgetInfo()
    {
        info = null;
    }

    /// <summary>
    /// Accesseur de l'information.
    /// </summary>
    /// <returns>L'information.</returns>
    public OldItemInfo GetInfo()
    {
        return info;
    }

    /// <summary>
    /// Modificateur de l'information.
    /// </summary>
    /// <param name="_item">Information de l'item.</param>
    /// <returns>Vrai/Faux.</returns>
    public bool SetItemInfo(OldItemInfo _item)
    {
        // Binding happens only once; ForgetInfo must be called before the slot can be bound again.
        if (info == null)
        {
            this.info = _item;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Ajout d'un item dans le slot.
    /// </summary>
    /// <param name="_item">Item à ajouter.</param>
    /// <returns>Vrai/Faux.</returns>
    public bool SetItem(Ingredient _item)
    {
        if(info != null)
        {
            // Succeeds only into an empty cell and under the same cold/restricted rule as
            // OldInventory.AddItem.
            if(info.inventory[info.index].Equals(DataBank.EmptyIngredient))
            {
                if(info.inventory.GetIsCold() == _item.isCold
                    || !info.inventory.GetIsRestricted())
                {
                    info.inventory[info.index] = _item;
                    
                    return true;
                }
            }
        }

        return false;
    }
}
