/// <summary>
/// Declares the enums that classify cooking actions, food categories, shops, seasons, languages and
/// slide directions for the ingredient and recipe data. Most category enums start their first
/// member at 1, so a zero default field value matches none of their named members. Three enums end
/// with a Count member whose value equals the number of members before it. The enums marked
/// Serializable can be stored in Unity-serialized fields, as ActionType and FoodGauge are in the
/// recipe structs.
/// </summary>
[System.Serializable]
public enum ActionType
{
    Cut,
    MixHot,
    MixCold,
    Rasp,
    Peel,
    OvenCook,
    PanCook,
    Drain,
    BreakEgg,
    FilletFish,
    PrepareFish,
    SeparateEgg
}
[System.Serializable]
public enum BulbVegetableType
{
    /// <summary>
    /// Starts at 1, so the zero value of an unset field is neither Cooked nor RawOrCooked.
    /// </summary>
    Cooked = 1,
    RawOrCooked
}
[System.Serializable]
public enum CerealType
{
    Flour = 1,
    Pasta,
    Rice,
    Corn,
    Other
}
[System.Serializable]
public enum CheeseType
{
    CreamCheese,
    Cow,
    Sheep,
    Goat
}
[System.Serializable]
public enum CondimentType
{
    Herb = 1,
    Prepared,
    Vinegar
}
[System.Serializable]
public enum CreamType
{
    Milk = 1,
    BrewedMilk,
    Cream,
    Cheese,
    Yogurt,
    Butter,
    Egg
}
[System.Serializable]
public enum DryFruitType
{
    Oleaginous = 1,
    Powder,
    Dry
}
/// <summary>
/// Unlike most enums here, this one has no Serializable attribute.
/// </summary>
public enum EmptyType
{
    Inventory,
    Fridge,
    Garden
}
[System.Serializable]
public enum FishType
{
    Lean = 1,
    Fat,
    Crustacean,
    Molusc,
    Shell,
}
[System.Serializable]
public enum FoodGauge
{
    Crudeness,
    Protein,
    Carbohydrate,
    Vegetable,
    Milk,
    Fat,
    Fruit,
    Bread,
    Water
}
[System.Serializable]
public enum FruitType
{
    Common = 1,
    Red,
    Citrus,
    Exotic
}
[System.Serializable]
public enum FruitVegetableType
{
    Cooked = 1,
    RawOrCooked
}
[System.Serializable]
public enum GreenType
{
    Fruit = 1,
    Vegetable,
    Starche
}
[System.Serializable]
public enum GroceryType
{
    DryFruit = 1,
    DryVegetable,
    Cereal,
    Condiment,
    Oil,
    Sugar,
    Alcohol
}

[System.Serializable]
public enum Ingredients
{
    Carrot,
    Tomato,
    Orange,
    Onion,
    Steak,
    Soup,
    Egg,
    /// <summary>
    /// Count is 7, the number of ingredients listed before it, so it can size arrays or bound loops
    /// over them.
    /// </summary>
    Count
}
public enum Languages
{
    French,
    English,
    /// <summary>
    /// Count is 2, one past English.
    /// </summary>
    Count
}
[System.Serializable]
public enum LeafVegetableType
{
    Salad = 1,
    Cabbage,
    Other
}
[System.Serializable]
public enum MeatType
{
    White = 1,
    Red,
    Ofals,
    Delicatessen
}
[System.Serializable]
public enum Ofals 
{
    Raw = 1,
    Cooked
}
[System.Serializable]
public enum OilType
{
    HighTemp = 1,
    LowTemp,
    Seasoning
}
[System.Serializable]
public enum RedMeat 
{
    Beef = 1,
    Lamb
}
[System.Serializable]
public enum RootVegetableType
{
    Cooked = 1,
    RawOrCooked
}
[System.Serializable]
public enum Season
{
    /// <summary>
    /// Always is 0, so an unset Season field reads as Always.
    /// </summary>
    Always,
    Spring,
    Summer,
    Fall,
    Winter
}
[System.Serializable]
public enum ShopType
{
    Butchery = 1,
    FishShop,
    Creamery,
    GreenGrocer,
    Grocery,
    Bread,
    Water
}
public enum SlideDirection
{
    Vertical,
    Horizontal,
    TopLeftToBotRight,
    BotLeftToTopRight,
    /// <summary>
    /// Count is 4, the number of directions listed above it.
    /// </summary>
    Count
}
[System.Serializable]
public enum SugarType
{
    Sugar = 1,
    Jam,
    Cacao
}
[System.Serializable]
public enum VegetableType
{
    Leaf = 1,
    Flower,
    Mushroom,
    Fruit,
    Root,
    Bulb
}
[System.Serializable]
public enum WhiteMeat
{
    Poultry = 1,
    Rabbit,
    Pork
}
