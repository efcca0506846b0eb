using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// This class manage every interaction the player can have with ingredients.
/// 
/// </summary>

public class MiniGamesManager : MonoBehaviour
{
    #region variables
    //list of every actions possible
    public enum Action : int { Cut, Mix, Rasp, Peel, OvenCook, PanCook, Drain, BreakEgg };

    //every minigames available
    [Header("Scripts")]
    [SerializeField] private GameObject CutObj;
    /// <summary>
    /// Each object holds one mini-game script; activating it runs that script's OnEnable setup.
    /// </summary>
    [SerializeField] private GameObject MixHotObj;
    [SerializeField] private GameObject MixColdObj;
    [SerializeField] private GameObject RaspObj;
    [SerializeField] private GameObject PeelObj;
    [SerializeField] private GameObject OvenCObj;
    [SerializeField] private GameObject PanCObj;
    [SerializeField] private GameObject DrainObj;
    [SerializeField] private GameObject FilletFObj; 
    [SerializeField] private GameObject SimpleBEggObj; 
    [SerializeField] private GameObject SeparateEggObj;

    /// <summary>
    /// Set back to false by the active mini-game through Running; SwitchMinigames waits on that.
    /// </summary>
    private bool running = false;

    //the list of every type of ingredients to cook
    private List<CookingIngredient> CurrentIngredient;
    

    //structure corresponding to the cooking of an Ingredients
    public struct ToCook
    {
        public Ingredients ingredient;
        public Action action;
        public int nbOfIngredients;
    }

    private GameObject currentGame;
    List<CookingStep> ingredients = new List<CookingStep>();

    AsyncOperation LoadGame;
    private int nbOfIngredient;
    private int index_ing;
    #endregion

    //getter
    public bool Running { set { running = value; } }
    /// <summary>
    /// Mini-games read this in their OnEnable, so it must be set before the object is activated.
    /// </summary>
    public List<CookingIngredient> GetIngredient() => CurrentIngredient;
    public int GetnbOfIngredient() => nbOfIngredient;

    //this method launch a minigame, with the corresponding ingredients
    private void LaunchGame(ActionType action, List<CookingIngredient> ingredient)
    {
        // Stored before activation because the mini-game's OnEnable reads it right away.
        CurrentIngredient = ingredient;

        //launch the right script corresponding to the action
        switch (action)
        {
            case ActionType.Cut:
                currentGame = CutObj;
                CutObj.SetActive(true);
                break;
            case ActionType.MixHot:
                currentGame = MixHotObj;
                MixHotObj.SetActive(true);
                break;
            case ActionType.MixCold:
                currentGame = MixColdObj;
                MixColdObj.SetActive(true);
                break;
            case ActionType.Rasp:
                currentGame = RaspObj;
                RaspObj.SetActive(true);
                break;
            case ActionType.Peel:
                currentGame = PeelObj;
                PeelObj.SetActive(true);
                break;
            case ActionType.OvenCook:
                currentGame = OvenCObj;
                OvenCObj.SetActive(true);
                break;
            case ActionType.PanCook:
                currentGame = PanCObj;
                PanCObj.SetActive(true);
                break;
            case ActionType.Drain:
                currentGame = DrainObj;
                DrainObj.SetActive(true);
                break;
            case ActionType.BreakEgg:
                currentGame = SimpleBEggObj;
                SimpleBEggObj.SetActive(true);
                break;
            case ActionType.FilletFish:
                currentGame = FilletFObj;
                FilletFObj.SetActive(true);
                break;
            case ActionType.SeparateEgg:
                currentGame = SeparateEggObj;
                SeparateEggObj.SetActive(true);
                break;
            // An action with no mini-game leaves currentGame as it was and nothing resets running,
            // so the loop below waits forever.
            default:
                break;
        }
    }

    //this method turn of the Object of the minigame
    private void FinishGame()
    {
        // Deactivating runs the mini-game's OnDisable, which unhooks its input handlers.
        currentGame.SetActive(false);
        // Moving to the next step only here keeps index_ing in step with the finished game.
        index_ing ++;
    }

    private void multiActions(CookingStep step)
    {
       
    }

    //this method manages the launch of the correct minigame
    private IEnumerator SwitchMinigames()
    {
       
        // Runs one step at a time; an empty step list goes straight to scene activation.
        while (ingredients.Count > index_ing)
        {
            //launch a minigame until its cooked
            running = true;
            LaunchGame(ingredients[index_ing].action, ingredients[index_ing].cookingIng);
            // Waits until the running mini-game reports it is done.
            yield return new WaitUntil(() => (running == false));
            
            //switch to the next one
            FinishGame();
        }

        //the currents ingredients are cookeds, load the new scene
       LoadGame.allowSceneActivation = true;
    }

    private void Start()
    {
        index_ing = 0;

        // The Game scene loads in the background during the mini-games but is only shown once all
        // steps are done.
        LoadGame = SceneManager.LoadSceneAsync("Game");
        LoadGame.allowSceneActivation = false;

        //retrive the action to do
        CurrentIngredientToCook ingredientToCook = FindObjectOfType<CurrentIngredientToCook>();
        // Copies the steps, then destroys the source object so it is not carried into the next
        // scene.
        ingredients.AddRange(ingredientToCook.GetCurrentIngredient());
        Destroy(ingredientToCook.gameObject);

        StartCoroutine(SwitchMinigames());
    }
}
