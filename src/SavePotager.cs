/*
 * Persists the state, seed name and growth days of five garden plots in PlayerPrefs under keys
 * suffixed 0 to 4, matching the order of the plant array. Awake restores them, falling back to
 * "Default", 0 and "empty" for missing keys; Plant calls SaveGarden after sowing and resetting,
 * and in Update the D key deletes the keys and the L key reloads them.
 */
using UnityEngine;

public class SavePotager : MonoBehaviour
{
    [SerializeField] private Plant[] plant;

    private void Awake()
    {
        // The array needs at least five entries, and index i is tied to suffix i, so reordering
        // the plants in the inspector swaps their saved data.
        for (int i = 0; i < 5; i++)
        {
            if (PlayerPrefs.HasKey("currentState" + i))
            {
                // Running in Awake puts these values in place before Plant.Start calls LoadPreFab,
                // which rebuilds the seedling from them.
                plant[i].SetCurrentState(PlayerPrefs.GetString("currentState" + i));
            }
            else
            {
                plant[i].SetCurrentState("Default");
            }

            if (PlayerPrefs.HasKey("growthDays" + i))
            {
                plant[i].Setdays(PlayerPrefs.GetInt("growthDays" + i));
            }
            else
            {
                plant[i].Setdays(0);
            }

            if (PlayerPrefs.HasKey("ingredientName" + i))
            {
                plant[i].SetIngredientName(PlayerPrefs.GetString("ingredientName" + i));
            }
            else
            {
                plant[i].SetIngredientName("empty");
            }
        }

    }

    private void Update()
    {
        // Deletion runs before loading, so pressing D and L in the same frame reloads from keys
        // that were just deleted.
        DeleteKey();

        LoadGarden();
    }

    /// <summary>
    /// Sauvegarde les données du potager.
    /// </summary>
    public void SaveGarden()
    {
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetString("currentState" + i, plant[i].GetCurrentState());
            PlayerPrefs.SetString("ingredientName" + i, plant[i].GetIngredientName());
            PlayerPrefs.SetInt("growthDays" + i, plant[i].GetGrowthDays());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// permet de charger les données du potager lors d'un chargement du jeu sur une ancienne sauvegarde.
    /// </summary>
    public void LoadGarden()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            for (int i = 0; i < 5; i++)
            {
                // Unlike Awake, no defaults are applied here: missing keys come back as the
                // PlayerPrefs getters' own defaults.
                plant[i].SetCurrentState(PlayerPrefs.GetString("currentState" + i));
                plant[i].SetIngredientName(PlayerPrefs.GetString("ingredientName" + i));
                plant[i].Setdays(PlayerPrefs.GetInt("growthDays" + i));
            }
        }
    }

    /// <summary>
    /// suppression des clés sauvegardées.
    /// </summary>
    private void DeleteKey()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.DeleteKey("currentState" + i);
                PlayerPrefs.DeleteKey("currentSeed" + i);
                PlayerPrefs.DeleteKey("ingredientName" + i);
                PlayerPrefs.DeleteKey("growthDays" + i);

                Debug.Log("//////////-------------");
                Debug.Log(PlayerPrefs.GetString("currentState" + i));
                Debug.Log(PlayerPrefs.GetString("currentSeed" + i));
                Debug.Log(PlayerPrefs.GetString("ingredientName" + i));
                Debug.Log(PlayerPrefs.GetInt("growthDays" + i));
            }
        }
    }
}
