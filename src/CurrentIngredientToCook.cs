/*
 * Keeps a growing list of cooking steps on a component; the setter appends rather than replaces,
 * so repeated calls accumulate steps.
 */
using System.Collections.Generic;
using UnityEngine;

public class CurrentIngredientToCook : MonoBehaviour
{
    List<CookingStep> current_recipe = new List<CookingStep>();

    public List<CookingStep> GetCurrentIngredient()
    {
        return current_recipe;
    }

    public void SetCurrentIngredient(List<CookingStep> _ingredient)
    {
        current_recipe.AddRange(_ingredient);
    }

}
