using UnityEngine;

/// <summary>
/// Plot state machine: Default -&gt; Plant -&gt; Water -&gt; PickUp -&gt; ResetPlant -&gt; Default,
/// stored as strings that SavePotager saves.
/// </summary>
public class Plant : MonoBehaviour
{
    [SerializeField] private Transform prefabPos;
    [SerializeField] private GardenCanvas gardenCanvas;
    public int growthDays;
    /// <summary>
    /// Deffinie le status d'une plante(avec : Default, Plant, Water, Pickup)
    /// </summary>
    private string currentState;
    /// <summary>
    /// Prendre le nom de l'ingrédient pour pouvoir investir l'ingrédient dans l'inventaire et dans le prefab de graine à poser sur le sol.
    /// </summary>
    private string ingredientName;
    private bool isSelected;
    private GameObject prefab;
    private OldInventory inv;
    private SavePotager save;
    private GardenManager gm;

    /// <summary>
    /// Temps nécesaire pour pouvoir récolter l'ingrédient
    /// </summary>
    private readonly int days = 3;

    private void Awake()
    {
        // Every day change adds a day to every plot; sowing (Plantation) and ResetPlant set the
        // count back to 0.
        Stats.OnDayChange += () => { growthDays++; };
    }

    void Start()
    {
        save = FindObjectOfType<SavePotager>();
        inv = FindObjectOfType<OldInventory>();
        gm = FindObjectOfType<GardenManager>();

        LoadPreFab();
    }


    private void Update()
    {
        CheckPickUp();
    }

    //récupère la position du prefab pour le load à chaque fois que l'on revient au jeu car celui retourne en position initiale
    public void GetPosition()
    {
        prefabPos = transform;
        // Debug de condition de plantation
        Debug.Log("Current Ingredient = " + ingredientName);
        Debug.Log("Current State = " + currentState);
        Debug.Log("Current GrowDays = " + growthDays);
    }

    public void ChangeSate()
    {
        if (gm.isActive == true && currentState == "Default")
        {
            currentState = "Plant";
        }
    }
    public void IsSelected()
    {
        isSelected = true;
    }

    public void IsNotSelected()
    {
        isSelected = false;
    }
    public bool GetSelectedBool()
    {
        return isSelected;
    }

    //prendre l'ingrédient sélectionner dans l'enum et sélectionner celui-ci sur le prefab
    public void Plantation()
    {
        // Plants only while the garden manager is active and the plot is waiting for a seed.
        if (gm.isActive == true && currentState == "Plant")
        {
            //permet de récupèrer la derniere graine séléctionnée dans l'enum
            ingredientName = gardenCanvas.GetIngrName();
            // When no seed was chosen, the plot stays selected and in the Plant state.
            if (ingredientName != "empty")
            {
                prefab = Instantiate(Resources.Load<GameObject>(ingredientName), prefabPos);
                growthDays = 0;
                isSelected = false;
            }
            else
            {
                isSelected = true;
            }

            // prefab is set only when a seed was instantiated, so the plot moves to Water only
            // after a seed is placed.
            if (prefab != null)
            {
                currentState = "Water";
            }
            // The chosen seed is used up, so the next plot needs a new choice.
            gardenCanvas.SetIngrName("empty");
            //permet de sauvegarder la graine séléctionnée plus tard
            save.SaveGarden();
        }
    }

    //permet d'instantier les prefab une fois lors d'un chargement d'une ancienne partie.
    public void LoadPreFab()
    {
        // Rebuilds the seed visual from saved state; the prefab null check stops a second copy
        // from being made.
        if (currentState != "Default" && prefab == null)
        {
            if (ingredientName != "empty")
            {
                prefab = Instantiate(Resources.Load<GameObject>(ingredientName), prefabPos);
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// fonction pour trigger la pluis pour tester son efficacité et débugger.
    /// </summary>
    public void Water()
    {
        // Uses up the manager's active flag, so only one plot acts per activation.
        if (currentState == "Water" && gm.isActive == true)
        {
            gm.isActive = false;
            Debug.Log("After Water :" + currentState);
        }
    }

    public void CheckPickUp()
    {
        // Checked every frame. Example: days is 3, so after three day changes a watered plot moves
        // to PickUp.
        if (currentState == "Water" && growthDays >= days)
        {
            currentState = "PickUp";
        }
    }

    public void PickUp()
    {
        if (currentState == "PickUp")
        {
            // The crop goes into the inventory by name; whether the item was actually added is not
            // checked.
            inv.AddItem(ingredientName);
            currentState = "ResetPlant";
        }
    }

    /// <summary>
    /// méthode pour réinitialiser les variables pour pouvoir replanter plus tard
    /// </summary>
    public void ResetPlant()
    {
        if (currentState == "ResetPlant")
        {
            currentState = "Default";
            growthDays = 0;
            ingredientName = "empty";
            // Saved before the prefab is destroyed, so the stored slot reads Default, 0 days and
            // "empty".
            save.SaveGarden();
            Destroy(prefab);
        }
    }

    public string GetIngredientName()
    {
        return ingredientName;
    }

    public string GetCurrentState()
    {
        return currentState;
    }

    public int GetGrowthDays()
    {
        return growthDays;
    }

    public void SetCurrentState(string _name)
    {
        currentState = _name;
    }

    public void SetIngredientName(string _name)
    {
        ingredientName = _name;
    }

    public void Setdays(int _num)
    {
        growthDays = _num;
    }
}
