/*
 * Keeps a fixed number of ingredient slots, each holding an ingredient or the shared
 * DataBank.EmptyIngredient that marks it free. Awake replaces the serialized array with size empty
 * slots, so valid indices run from 0 to size-1.
 */
using System;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    [SerializeField] int size;
    [SerializeField] bool isCold;
    [SerializeField] bool isRestricted;

    [SerializeField] Ingredient[] ingredients;

    /// <summary>
    /// An unrestricted inventory accepts anything; a restricted one accepts only ingredients whose
    /// isCold matches its own. AddIngredient does not call this.
    /// </summary>
    public bool IsCompatible(Ingredient ingredient)
    {
        return (!isRestricted || isCold == ingredient.isCold);
    }

    /// <summary>
    /// Uses the requested slot when it is free, else the first free one, and returns false only
    /// when every slot is taken. With slots 0 and 4 taken, asking for 4 fills slot 1.
    /// </summary>
    public bool AddIngredient(Ingredient ingredient, int index)
    {
        if(IsEmpty(index))
        {
            ingredients[index] = ingredient;
            return true;
        }
        int firstEmpty = FirstEmpty();
        if (firstEmpty != -1)
        {
            ingredients[firstEmpty] = ingredient;
            return true;
        }
        return false;
    }

    public bool IsEmpty(int index)
    {
        return (ingredients[index].Equals(DataBank.EmptyIngredient));
    }

    public int FirstEmpty()
    {
        for(int i = 0; i < size; i++)
        {
            if (IsEmpty(i))
            {
                return i;
            }
        }
        return -1;
    }

    public Ingredient GetIngredient(int index)
    {
        return ingredients[index];
    }

    public Ingredient TakeIngredient(int index)
    {
        var ingredient = GetIngredient(index);
        ingredients[index] = DataBank.EmptyIngredient;
        return ingredient;
    }

    void Awake()
    {
        ingredients = new Ingredient[size];
        for(int i = 0; i < size; i++)
        {
            ingredients[i] = DataBank.EmptyIngredient;
        }
    }
}
