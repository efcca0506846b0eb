/*
 * Fixed-size store of ingredients in which empty slots hold DataBank.EmptyIngredient rather than
 * null, so every lookup, add and remove compares against that marker. Slots are created in Awake,
 * so the size is whatever capacity the inspector set before play; adds take the first empty slot
 * and, when the inventory is restricted, accept only ingredients whose cold flag matches its own.
 */
using UnityEngine;

public class OldInventory : MonoBehaviour
{
    /// <summary>
    /// Capacité maximum de l'inventaire
    /// </summary>
    [SerializeField] private int capacity;
    [SerializeField] private bool isCold; // froid => réfrigérateur
    [SerializeField] private bool isRestricted; // restrein les types d'aliment
    [SerializeField] private bool isShop;

    /// <summary>
    /// Récupère les ingrédiens de la collection d'ingrédient de databank
    /// </summary>
    private Ingredient[] ingredients;

    private void Awake()
    {
        // Awake fills each slot with the empty marker; with capacity 0 the array is empty and
        // every add returns false.
        ingredients = new Ingredient[capacity];

        for (int i = 0; i < capacity; i++)
        {
            ingredients[i] = DataBank.EmptyIngredient;
        }
    }

    public bool AddItem(Ingredient _item)
    {
        // Accepts when unrestricted, or when the cold flags agree: a restricted cold inventory
        // refuses an item with isCold false, while an unrestricted one takes anything.
        if (_item.isCold == isCold || !isRestricted)
        {
            for (int i = 0; i < capacity; i++)
            {
                // The first free slot wins, so with slots [tomato, empty, empty] the item lands at
                // index 1; a full inventory falls through to false.
                if (ingredients[i].Equals(DataBank.EmptyIngredient))
                {
                    ingredients[i] = _item;
                    return true;
                }
            }
        }

        return false;
    }

    public bool AddItem(string _name)
    {
        if (DataBank.Instance.GetIngredient(_name).isCold == isCold || !isRestricted)
        {
            for (int i = 0; i < capacity; i++)
            {
                if (ingredients[i].Equals(DataBank.EmptyIngredient))
                {
                    ingredients[i] = DataBank.Instance.GetIngredient(_name);
                    return true;
                }
            }
        }

        return false;
    }

    public void RemoveItem(Ingredient _item)
    {
        if (!_item.Equals(null))
        {
            for (int i = 0; i < capacity; i++)
            {
                // There is no break here, so every slot equal to the item is emptied and two
                // tomatoes are both removed.
                if (ingredients[i].Equals(_item))
                {
                    ingredients[i] = DataBank.EmptyIngredient;
                }
            }
        }
    }

    public void RemoveItem(int _index)
    {
        if (_index >= 0 && _index < capacity)
        {
            ingredients[_index] = DataBank.EmptyIngredient;
        }
    }

    public Ingredient GetItem(int _index)
    {
        if (_index >= 0 && _index < capacity)
        {
            return ingredients[_index];
        }
        else { return DataBank.EmptyIngredient; }
    }


    public Ingredient GetItem(string _itemName)
    {
        foreach (Ingredient item in ingredients)
        {
            if (item.name == _itemName)
            {
                return item;
            }
        }

        return DataBank.EmptyIngredient;
    }


    /// <summary>
    /// Out-of-range reads return the empty marker and out-of-range writes are ignored; the setter
    /// does not check the cold restriction.
    /// </summary>
    public Ingredient this[int _index]
    {
        get
        {
            if (_index >= 0 && _index < capacity)
            {
                return ingredients[_index];
            }
            else
            {
                return DataBank.EmptyIngredient;
            }
        }
        set
        {
            if (_index >= 0 && _index < capacity)
            {
                ingredients[_index] = value;
            }
        }
    }

    public Ingredient this[string _itemName]
    {
        get
        {
            foreach (Ingredient item in ingredients)
            {
                if (item.name == _itemName)
                {
                    return item;
                }
            }

            return DataBank.EmptyIngredient;
        }
    }

    // Getters
    public int GetCapacity()
    {
        return capacity;
    }
    public bool GetIsCold()
    {
        return isCold;
    }
    public bool GetIsRestricted()
    {
        return isRestricted;
    }
    public bool GetIsShop()
    {
        return isShop;
    }
}
