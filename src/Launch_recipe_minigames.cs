using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Interactive whose trigger opens the shared recipe panel; Yes loads the MiniGames scene, No
/// closes the panel.
/// </summary>
public class Launch_recipe_minigames : Interactive // Classe mère d'Interaction
{

    private void Start()
    {
        // Subscribed before base.Start so the handler is attached before taps are listened to.
        onPlayerTrigger += DisplayGame;
        
        base.Start();

        //les éléments HUD pour l'interface utilisateur
        // Needs Panel_reference.singleton to be set already; its Awake runs before any Start.
        Panel_recipe = Panel_reference.singleton.GetPanel();
        Text_recipe = Panel_reference.singleton.GetText();
        ButtonYes = Panel_reference.singleton.GetButton_yes();
        ButtonNo = Panel_reference.singleton.GetButton_no();

        //ajout d'un listener pour le bouton yes pour lancer le jeu
        ButtonYes.onClick.RemoveAllListeners();
        ButtonYes.onClick.AddListener(LaunchGame);

        //ajout d'un listener pour le bouton no pour fermer le panel
        ButtonNo.onClick.RemoveAllListeners();
        ButtonNo.onClick.AddListener(HidePanel);
    }

    private void OnDestroy() { onPlayerTrigger -= DisplayGame; base.OnDestroy(); }




    public enum Recipe
    {
        Carrot_vichy,
    }
    /// <summary>
    /// Lance le jeu associe a la valeur de l'enum
    /// </summary>
    [SerializeField]
    Recipe recipe_use;

    GameObject Panel_recipe;
    Text Text_recipe;
    Button ButtonYes;
    Button ButtonNo;

    /// <summary>
    ///  Lance la scene de jeu correspondante
    /// </summary>
    public void LaunchGame()
    {
       
        // The holder object is marked DontDestroyOnLoad so the recipe steps survive the scene
        // change to MiniGames.
        GameObject Ingredient_to_copy = new GameObject();

        CurrentIngredientToCook ingredientToCook = Ingredient_to_copy.AddComponent<CurrentIngredientToCook>();


        HidePanel();

        // Copied into a new list so the minigame does not change the DataBank recipe's own step
        // list.
        List<CookingStep> steps = new List<CookingStep>();
        steps.AddRange(DataBank.Instance.GetRecipe("Carottes_Vichy").steps);
        ingredientToCook.SetCurrentIngredient(steps);
        DontDestroyOnLoad(Ingredient_to_copy);
        SceneManager.LoadScene("MiniGames");
    }

    /// <summary>
    /// Fonction pour le panel avec le bouton no
    /// </summary>
    public void HidePanel()
    {
        Panel_recipe.SetActive(false);

        GameManager.Instance.EnableRaycastAtRelease();
    }

    /// <summary>
    /// Script appelé au TriggerStay, affiche le panel correspondant au jeu
    /// </summary>
    void DisplayGame()
    {
        Panel_recipe.SetActive(true);
        if (recipe_use == Recipe.Carrot_vichy)
        {
            Text_recipe.text = "Vichy carrots";
        }
    }

    /// <summary>
    /// Cache le panel lors d'une sortie de zone
    /// </summary>
    private void Update()
    {
        // Closes the panel once the player leaves the trigger zone. The null check covers the time
        // before Start has set the reference.
        if(Panel_recipe && playerOut && Panel_recipe.activeSelf)
        {
            Panel_recipe.SetActive(false);
        }
    }
}
