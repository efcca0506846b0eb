/*
 * Gathers the ingredients still to prepare in one static list shared by the whole program, and
 * adds each one only once.
 */
using System.Collections.Generic;
using UnityEngine;

public static class IngredientsData
{
    static List<Ingredients> IngredientsToPrepare = new List<Ingredients>();

    public static void AddIngredientToPrepare(Ingredients ingredients)
    {
        // Contains compares with Equals, so an ingredient already listed is ignored and the first
        // insertion order is kept.
        if (!IngredientsToPrepare.Contains(ingredients))
        {
            IngredientsToPrepare.Add(ingredients);

        }
    }

    public static List<Ingredients> getIngredientsToPrepare()
    {
        return IngredientsToPrepare;
    }
}
