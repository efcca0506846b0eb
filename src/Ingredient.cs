/*
 * Holds one ingredient's serializable data: price, display names, cold storage flag and crop
 * growing details.
 */
using System.Collections.Generic;
[System.Serializable]
public struct Ingredient
{
    public string name;
    public List<string> displayedNames;
    public string index;
    public int price;
    public bool isCold;
    public bool isCrop;
    public Season season;
    public int daysNeeded;
    public int cropQuantity;
}
