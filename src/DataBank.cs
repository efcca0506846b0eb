/*
 * Loads ingredient and recipe data from StreamingAssets into one persistent singleton and answers
 * lookups by name. Awake keeps the first instance across scene loads and starts a chain:
 * registry.json is parsed, then ingredient and recipe JSON files load in two parallel coroutines.
 * Each of those then loads one PNG sprite per loaded item, named after that item. Each chain sets
 * its finish flag only at its very end, and Loading waits for both flags. Lookups search the lists
 * by name and fall back to the shared empty elements or icons on a miss.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class DataBank : MonoBehaviour
{
    #region Empty Elements
    /// <summary>
    /// Shared sentinels named "Empty" that stand for no item; inventories and menus mark free slots
    /// by comparing against EmptyIngredient with Equals.
    /// </summary>
    public static Ingredient EmptyIngredient = new Ingredient { name = "Empty" };
    public static Recipe EmptyRecipe = new Recipe { name = "Empty" };
    #endregion

    #region Singleton
    public static DataBank Instance { get; private set; }
    #endregion

    #region Properties
    /// <summary>
    /// Each turns true only after the last sprite of its kind is created, and Loading holds scene
    /// activation until both are set.
    /// </summary>
    [HideInInspector] public bool isIngregientLoadingFinish { get; private set; }
    [HideInInspector] public bool isRecipeLoadingFinish { get; private set; }
    #endregion

    #region References
    [Header("Icons")]
    [SerializeField] Sprite emptyIcon;
    [SerializeField] Sprite emptyFridgeIcon;
    [SerializeField] Sprite emptyGardenIcon;
    #endregion

    /// <summary>
    /// Parsed registry.json; the loaders read only the counts of its ingredients and recipes lists.
    /// </summary>
    Registry registry;

    #region Data
    /// <summary>
    /// Ingredients are appended in file order, and their sprites follow in the same order, each
    /// named after its ingredient so lookups can match by name.
    /// </summary>
    [HideInInspector] public List<Ingredient> ingredientBank = new List<Ingredient>();
    [HideInInspector] public List<Sprite> ingredientSprites = new List<Sprite>();

    [HideInInspector] public List<Recipe> recipeBank = new List<Recipe>();
    [HideInInspector] public List<Sprite> recipeSprites = new List<Sprite>();

    /// <summary>
    /// Indexed by a Season value cast to int, so it needs one entry per Season value.
    /// </summary>
    [SerializeField] Sprite[] seasonIcons = new Sprite[5];
    #endregion

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }


        isIngregientLoadingFinish = false;
        isRecipeLoadingFinish = false;

        StartCoroutine(LoadRegistry());
    }

    #region FromJson
    IEnumerator LoadRegistry()
    {
        var filePath = Application.streamingAssetsPath + "/registry.json";
        string jsonString = string.Empty;

        // On Android and iOS StreamingAssets is read through UnityWebRequest; elsewhere the file
        // is read straight from disk.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UnityWebRequest www = UnityWebRequest.Get(filePath);
            yield return www.SendWebRequest();
            jsonString = www.downloadHandler.text;
        }
        else
        {
            jsonString = File.ReadAllText(filePath);
        }

        registry = JsonUtility.FromJson<Registry>(jsonString);

        // Both loaders start only after the registry is parsed, because their loop counts come
        // from it, and they then run side by side.
        StartCoroutine(LoadIngredientFiles());
        StartCoroutine(LoadRecipeFiles());
    }
    IEnumerator LoadIngredientFiles()
    {
        for (int i = 0; i < registry.ingredients.Count; ++i)
        {
            // File names are loop indices: a registry with three ingredients reads 0.json, 1.json
            // and 2.json.
            var filePath = Path.Combine(Application.streamingAssetsPath + "/Files/Ingredients/", i.ToString() + ".json");
            string jsonString = string.Empty;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                UnityWebRequest www = UnityWebRequest.Get(filePath);
                yield return www.SendWebRequest();
                jsonString = www.downloadHandler.text;
            }
            else
            {
                jsonString = File.ReadAllText(filePath);
            }

            Ingredient newIng = JsonUtility.FromJson<Ingredient>(jsonString);
            ingredientBank.Add(newIng);
        }

        // Sprites load only after every ingredient is in the list, because each sprite path uses
        // the ingredient name at the same index.
        StartCoroutine(LoadIngredientSprites());
    }

    IEnumerator LoadRecipeFiles()
    {
        for (int i = 0; i < registry.recipes.Count; ++i)
        {
            var filePath = Path.Combine(Application.streamingAssetsPath + "/Files/Recipes/", i.ToString() + ".json");
            string jsonString = string.Empty;

            // Here the choice follows the path itself: a URL-style path containing "://" is
            // fetched with a request, and any other path is read from disk.
            if (filePath.Contains("://") || filePath.Contains(":///"))
            {
                UnityWebRequest www = UnityWebRequest.Get(filePath);
                yield return www.SendWebRequest();
                jsonString = www.downloadHandler.text;
            }
            else
            {
                jsonString = File.ReadAllText(filePath);
            }

            Recipe newRecipe = JsonUtility.FromJson<Recipe>(jsonString);
            recipeBank.Add(newRecipe);
        }

        StartCoroutine(LoadRecipeSprites());
    }

    IEnumerator LoadIngredientSprites()
    {
        for (int i = 0; i < registry.ingredients.Count; ++i)
        {
            var filePath = Application.streamingAssetsPath + "/Sprites/Ingredients/" + ingredientBank[i].name + ".png";
            WWW spriteFile = new WWW(filePath);

            while (!spriteFile.isDone)
            {
                yield return null;
            }

            Texture2D texture = spriteFile.texture;
            // The sprite covers the whole texture, with its pivot at the bottom-left corner, and
            // takes the item name so the sprite lookups can find it.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            sprite.name = ingredientBank[i].name;

            ingredientSprites.Add(sprite);
        }

        isIngregientLoadingFinish = true;
    }

    IEnumerator LoadRecipeSprites()
    {
        for (int i = 0; i < registry.recipes.Count; ++i)
        {
            var filePath = Path.Combine(Application.streamingAssetsPath + "/Sprites/Recipes", recipeBank[i].name + ".png");
            WWW spriteFile = new WWW(filePath);

            while (!spriteFile.isDone)
            {
                yield return null;
            }

            Texture2D texture = spriteFile.texture;
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            sprite.name = recipeBank[i].name;

            recipeSprites.Add(sprite);
        }

        isRecipeLoadingFinish = true;
    }
    #endregion FromJson

    #region GetElements
    public Ingredient GetIngredient(string name)
    {
        Ingredient result = ingredientBank.Find(x => x.name == name);

        // Ingredient is a struct, so Find gives a default value with a null name when nothing
        // matches.
        if (result.name == null)
        {
            Debug.LogError("Unknow name : " + name + ", return default empty ingredient");
            return EmptyIngredient;
        }

        return result;
    }

    public Recipe GetRecipe(string name)
    {
        // A miss is detected by a null name, logged, and answered with the shared EmptyRecipe.
        Recipe result = recipeBank.Find(x => x.name == name);

        if (result.name == null)
        {
            Debug.LogError("Unknow name : " + name + ", return default empty recipe");
            return EmptyRecipe;
        }

        return result;
    }

    public Sprite GetIngredientSprite(string name)
    {
        // On a miss this overload returns null rather than an icon; the name "Empty", used by free
        // slots, is not logged.
        Sprite result = ingredientSprites.Find(x => x.name == name);

        if(result == null)
        {
            if(!name.Equals("Empty"))
            {
                Debug.LogError("Unknow name : " + name + ", return default empty sprite");
            }
            return null;
        }

        return result;
    }

    /// <summary>
    /// Maps each EmptyType to its inspector icon; the Inventory case uses emptyIcon.
    /// </summary>
    public Sprite GetEmptySprite(EmptyType type)
    {
        switch (type)
        {
            case EmptyType.Inventory:
                return emptyIcon;

            case EmptyType.Fridge:
                return emptyFridgeIcon;

            case EmptyType.Garden:
                return emptyGardenIcon;

            default:
                Debug.LogError("Unknow empty type : " + type.ToString() + ", return null sprite");
                return null;
        }
    }

    public Sprite GetIngredientSprite(Ingredient ingredient)
    {
        // Unlike the string overload, a miss here yields emptyIcon, so an empty slot still shows a
        // picture.
        Sprite result = ingredientSprites.Find(x => x.name == ingredient.name);

        if (result == null)
        {
            if (!ingredient.name.Equals("Empty"))
            {
                Debug.LogError("Unknow name : " + ingredient.name + ", return default empty sprite");
            }
            return emptyIcon;
        }

        return result;
    }

    public Sprite GetSeasonSprite(Season season)
    {
        // There is no range check: a value at or past the array length throws.
        return seasonIcons[(int)season];
    }
    #endregion GetElements
}
