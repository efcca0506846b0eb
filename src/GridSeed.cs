using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds one seed button for each crop ingredient and remembers which seed was tapped last.
/// </summary>
public class GridSeed : MonoBehaviour
{
    /// <summary>
    /// Liste d'ingrediens qui recuperer ceux de databank
    /// </summary>
    private List<Ingredient> ingredients;
    /// <summary>
    /// Tableau des plantes pour pouvoir les reinitialisers
    /// </summary>
    [SerializeField] private Plant[] plant;

    /// <summary>
    /// objet temporaire permet de mettre en image un ingrédient
    /// </summary>
    private GameObject seedButton;
    /// <summary>
    /// Prefab de "seedButton". 
    /// </summary>
    public GameObject prefab;

    /// <summary>
    /// Permet de recuperer le nom d'un ingredient d'un bouton.
    /// </summary>
    private string ingredientName = "empty";

    // Start is called before the first frame update
    void Start()
    {
        ingredients = DataBank.Instance.ingredientBank;

        FillGrid();
    }

    /// <summary>
    /// Permet de changer le sprite du bouton.
    /// </summary>
    private void FillGrid()
    {
        for (int x = 0; x < ingredients.Count; x++)
        {
            //verification si l'ingrédient est une valeur de récolte.
            if (ingredients[x].isCrop)
            {
                // Only ingredients flagged isCrop get a button.
                seedButton = Instantiate(prefab, transform);
                seedButton.GetComponent<Image>().sprite = DataBank.Instance.GetIngredientSprite(ingredients[x]);
                seedButton.AddComponent<Button>();
                seedButton.GetComponent<Button>().onClick.AddListener(SelectionSeed);
            }
        }
    }

    public void SelectionSeed()
    {
        // The seed is identified by its sprite name. Plant later loads a Resources prefab with
        // that name, so sprite names and prefab names must match.
        ingredientName = EventSystem.current.currentSelectedGameObject.GetComponentInChildren<Image>().sprite.name;
        // Handed on to the garden canvas, whose seed the plots plant.
        FindObjectOfType<GardenCanvas>().SetIngrName(ingredientName);
    }

    public string GetIngrName()
    {
        return ingredientName;
    }

    public void SetIngrName(string _name)
    {
        ingredientName = _name;
    }
}
