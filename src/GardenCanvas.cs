using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Garden scene canvas: seed panel, seed selection buttons, and planting on the selected plots.
/// </summary>
public class GardenCanvas : MonoBehaviour
{
    [Header("Panel")]
    [SerializeField]
    private GameObject grainesPanel;
    [SerializeField]
    private GameObject[] ingredientsSprite = null;
    [SerializeField]
    private Plant[] plantation = null;

    List<Ingredient> ingredients = null;
    public bool grainesIsActive = false;
    public string currentGraines = "Default";
    public string ingredientName = "empty";
    int days = 0;
    bool pause = false;

    void Start()
    {
        ingredients = DataBank.Instance.ingredientBank;
        // Assumes at least six entries in ingredientsSprite.
        for (int i = 0; i < 6; i++)
        {
            // Every slot gets the empty garden sprite; slot 0 gets the tomato sprite again on each
            // later pass, so it ends with the tomato and one click listener per pass.
            ingredientsSprite[0].GetComponent<Image>().sprite = DataBank.Instance.GetIngredientSprite("tomato");
            ingredientsSprite[i].AddComponent<Button>();
            ingredientsSprite[i].GetComponent<Image>().sprite = DataBank.Instance.GetEmptySprite(EmptyType.Garden);
            ingredientsSprite[0].GetComponent<Button>().onClick.AddListener(SelectionSeed);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame: with the panel open raycasts stay off; with it closed, raycasts that a
        // UI touch turned off come back at the next release.
        if (grainesIsActive == true)
        {
            grainesPanel.SetActive(true);
            GameManager.Instance.DisableRaycast();
        }
        else if(grainesIsActive == false)
        {
            grainesPanel.SetActive(false);
            if (!GameManager.Instance.IsWorldRaycast())
                GameManager.Instance.EnableRaycastAtRelease();
        }
    }

    public void SelectionSeed()
    {
        GameObject clickedButton = EventSystem.current.currentSelectedGameObject;
        // The seed name is taken from the clicked button's sprite name, so sprite names must match
        // ingredient names.
        ingredientName = clickedButton.GetComponentInChildren<Image>().sprite.name;
        Debug.Log("INGREDIENT NAME = " + ingredientName);
    }

    public string GetIngrName()
    {
        return ingredientName;
    }

    public void SetIngrName(string _name)
    {
        ingredientName = _name;
    }

    public void ValidatePlantation()
    {
        // Checks only the first five plots; plantation needs at least five entries.
        for(int i = 0; i < 5; i++)
        {
            Debug.Log("Numero" + i + "IS SELECTED = " + plantation[i].GetSelectedBool());
            if(plantation[i].GetSelectedBool() == true)
            {
                plantation[i].Plantation();
            }
        }
    }

    public void DaysPlusPlus()
    {
        // This local counter is separate from Stats' day count.
        days += 1;
    }

    public void DesactiveTrigger()
    {
        grainesIsActive = false;
    }

    public void LoadRestaurant()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
    }
    
}
