using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a DataBank reference and an empty list of cooking steps exposed through GetIngredients.
/// </summary>
public class TEST_recipeToMiniGamesData : MonoBehaviour
{

    DataBank dataCook;

    List <CookingStep>      ingredients     = new List<CookingStep>();
    /// <summary>
    /// Returns the live list itself, so callers' changes show up here.
    /// </summary>
    public List<CookingStep> GetIngredients() {return ingredients;}

    // Start is called before the first frame update
    void Start()
    {
        // Read in Start, so DataBank.Instance must already be set by then.
        dataCook            = DataBank.Instance;  
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
