/*
 * Describes a recipe as an ordered list of steps, each applying one action to counted ingredients,
 * plus its price and food gauges.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public struct CookingIngredient
{
    public int fileIndex;
    public string name;
    public int count;
}
[System.Serializable]
public struct CookingStep{
    public List<CookingIngredient> cookingIng;
    public ActionType action;
}
[System.Serializable]
public struct Recipe
{
    public string name;
    public List<CookingStep> steps;
    public int price;
    public List<FoodGauge> foodGauge;
    public bool isFavorite;
}
