/*
 * Runs the oven minigame: the first ingredient is spawned in front of the oven and a time gauge
 * fills while it cooks. Once it is cooked, a prompt blinks and a burn gauge fills. Tapping the
 * ingredient before the burn countdown ends wins, and letting it end loses. Coocked keeps the
 * prompt looping and isRunning gates Update. Win and Lose clear both flags and show their text
 * once, after which PrintResult calls Reset and clears Running for MiniGamesManager.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// This class is managing the baking in the oven
/// </summary>
/// 
public class OvenManager : MonoBehaviour
{
    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    [SerializeField] private GameObject Oven;
    [SerializeField] private float timeToValidate;

    [Header("Prefab")]
    [SerializeField] private GameObject Carrot_prefab;
    [SerializeField] private GameObject Onion_prefab;

    [Header("Capacity")]
    [SerializeField] private GameObject capacityBurn;
    [SerializeField] private GameObject capacityTime;

    [Header("Canvas")]
    [SerializeField] private GameObject textLose;
    [SerializeField] private GameObject textWin;
    [SerializeField] private GameObject textCook;

    [Header("Data")]
    [SerializeField] private int speedToBurn = 1;

    private float delay;

    private float delayToBurn;
    private Material color_jauge;
    private bool Coocked = false;
    private bool isRunning = true;

    private GameObject CurrentCooked;
    /// <summary>
    /// Handle to the looping cooked prompt, stopped on a timely tap or on a loss.
    /// </summary>
    Coroutine cor;

    private void OnEnable()
    {
        CookingIngredient ingredient = Script_MiniGames.GetIngredient()[0];
        color_jauge = capacityBurn.GetComponent<Renderer>().material;

        // Update also divides each step by timeToValidate, so cooking lasts timeToValidate squared
        // over 4 seconds; for example, 4 gives 4 s and 8 gives 16 s. The burn window is likewise
        // speedToBurn squared over 3.75, about 0.27 s for the default of 1.
        delay = timeToValidate / 4.0f;
        delayToBurn = speedToBurn / 3.75f;

        switch (ingredient.name)
        {
            case "Carrots":
                CurrentCooked = Instantiate(Carrot_prefab, Oven.transform.position + new Vector3(0, 1.3f, -1.3f), Quaternion.Euler(-45, 0, 0));
                break;
            case "Onion":
             CurrentCooked = Instantiate(Onion_prefab, Oven.transform.position + new Vector3(0, 1.3f, -1.3f), Quaternion.Euler(-45, 0, 0));
                break;
            default:
                Debug.LogError("This ingredient is not implemented to OvenCooked");
                // An unknown ingredient spawns nothing and counts as an immediate win.
                Win();
                break;
        }
        InputManager.Instance.onTouchStart  += CheckValidity;
    }

    private void Update()
    {
        if(isRunning == true)
        {
            if (delay > 0)
            {
                capacityTime.transform.position += Vector3.forward * (Time.deltaTime / timeToValidate);
                capacityTime.transform.localScale += Vector3.up * (Time.deltaTime / timeToValidate);

                delay -= (Time.deltaTime / timeToValidate);

            }
            else
            {
                // Starts the prompt only once; Coocked then keeps it looping and lets
                // CheckValidity accept taps.
                if (Coocked == false)
                {
                    cor = StartCoroutine(PrintResult(textCook, true));
                    Coocked = true;
                }
                capacityBurn.transform.position += Vector3.forward * (Time.deltaTime / speedToBurn);
                capacityBurn.transform.localScale += Vector3.up * (Time.deltaTime / speedToBurn);
                delayToBurn -= Time.deltaTime/ speedToBurn;

                if (delayToBurn < 0) Lose();
            }
        }
    }

    #region Event Mouse

    void CheckValidity()
    {
        if (Coocked == true)
        {
            // Only a tap whose ray hits the spawned ingredient counts.
            if (InputManager.Instance.Hit.transform.gameObject == CurrentCooked && isRunning == true)
            {
                StopCoroutine(cor);
                textCook.SetActive(false);
                Win();
            }
        }

    }

    #endregion

    #region Result 

    void Win()
    {
        isRunning = false;
        Coocked = false;
        Destroy(CurrentCooked);
        StartCoroutine(PrintResult(textWin, false));
    }
    void Lose()
    {
        isRunning = false;
        Coocked = false;
        StopCoroutine(cor);
        textCook.SetActive(false);
        Destroy(CurrentCooked);
        StartCoroutine(PrintResult(textLose, false));
    }

    public void Reset()
    {
        // Restores the timer and returns both gauges to a z of -1.24 and a y scale of 0.6;
        // OnEnable recomputes the countdowns on the next launch.
        delay = timeToValidate;

        color_jauge.color = new Color(0f, 0.8f, 0f);
        capacityBurn.transform.position = new Vector3(capacityBurn.transform.position.x, capacityBurn.transform.position.y, -1.24f);
        capacityBurn.transform.localScale = new Vector3(capacityBurn.transform.localScale.x, 0.6f, capacityBurn.transform.localScale.z);

        capacityTime.transform.position = new Vector3(capacityTime.transform.position.x, capacityTime.transform.position.y, -1.24f);
        capacityTime.transform.localScale = new Vector3(capacityTime.transform.localScale.x, 0.6f, capacityTime.transform.localScale.z);

        isRunning = true;
    }
    IEnumerator PrintResult(GameObject result, bool Cooked = false)
    {
        // Repeats the double blink while Coocked is true, so the cooked prompt loops until Win or
        // Lose clears the flag, while the win and lose texts, started after it is cleared, play
        // only once.
        do
        {
            result.SetActive(true);
            yield return new WaitForSeconds(1);
            result.SetActive(false);
            yield return new WaitForSeconds(1);
            result.SetActive(true);
            yield return new WaitForSeconds(1);
            result.SetActive(false);
            yield return new WaitForSeconds(1);
        } while (Coocked != false);

        // The gauges are reset before Running is cleared and MiniGamesManager moves on.
        Reset();
        Script_MiniGames.Running = false;
    }

    private void OnDisable()
    {
        InputManager.Instance.onTouchStart -= CheckValidity;
    }

    #endregion
}
