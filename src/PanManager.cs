/*
 * Runs the pan-frying mini game. OnEnable spawns models for the ingredients reported by the mini
 * game manager and subscribes to touch starts. Update drains the cooking timer, and once half of
 * it is gone the player must tap the pan to flip the food, or the burn timer runs. When cooking
 * time is used up, a serve prompt blinks and the burn timer drains, so a tap on the pan wins and
 * an empty burn timer loses. Both endings destroy the spawned pieces and blink a result text, then
 * reset the timers and gauges and clear the manager's Running flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PanManager : MonoBehaviour
{
    #region Data

    [SerializeField] private GameObject pan;
    [Header("Data")]
    [SerializeField] private float timeToValidate;
    [SerializeField] private float timeToBurn;

    /// <summary>
    /// delay counts down from timeToValidate and selects the cooking phase; delayToBurn counts down
    /// from timeToBurn and only decreases while isBurning runs.
    /// </summary>
    private float delay;
    private float delayToBurn;
    /// <summary>
    /// Set once cooking time is used up, so the serve prompt starts only once and a tap on the pan
    /// can then win.
    /// </summary>
    private bool Coocked = false;
    /// <summary>
    /// Handle to the blinking prompt coroutine, kept so it can be stopped; it stays null until the
    /// flip prompt first starts.
    /// </summary>
    private Coroutine cor = null;
    /// <summary>
    /// Cleared by Win and Lose so Update and taps stop acting until Reset sets it again.
    /// </summary>
    private bool isRunning = true;

    [Header("Prefab")]
    [SerializeField] private GameObject Steak_prefab;
    [SerializeField] private GameObject CarrotCut_prefab;
    [SerializeField] private GameObject OnionCut_prefab;

    private List<GameObject> CurrentCooked = new List<GameObject>();

    [Header("Capacity")]
    [SerializeField] private GameObject capacityBurn;
    [SerializeField] private GameObject capacityTime;

    [Header("Canvas")]
    [SerializeField] private GameObject textLose;
    [SerializeField] private GameObject textWin;
    [SerializeField] private GameObject textCook;
    [SerializeField] private GameObject textReturnMeat;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;
    /// <summary>
    /// True while the food still has to be flipped; a valid tap in the second half of cooking sets
    /// it false.
    /// </summary>
    private bool switch_side;

    #endregion

    #region Enable
    private void OnEnable()
    {
        // Both timers restart from the inspector values each time the game is enabled.
        delay = timeToValidate;
        delayToBurn = timeToBurn;
        GameManager.Instance.EnableRaycastAtRelease();
        // Each entry is matched by name to a prefab. Cut pieces are spawned count times at random
        // offsets, each 0.01 higher than the last; for example, three onion pieces start 0.5, 0.51
        // and 0.52 above the pan.
        foreach (var item in Script_MiniGames.GetIngredient())
        {
            switch (item.name)
            {
                case "steak":
                    CurrentCooked.Add(Instantiate(Steak_prefab, pan.transform.position + Vector3.up / 5, Quaternion.identity));
                    break;
                case "Oignon":
                    for (int j = 0; j < item.count; j++)
                    {
                        CurrentCooked.Add(Instantiate(OnionCut_prefab, pan.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), 0.5f + j * 0.01f, Random.Range(-1, 1f)), Quaternion.identity));
                        // The newest piece is the last list entry, so it is scaled right after
                        // Instantiate.
                        CurrentCooked[CurrentCooked.Count - 1].transform.localScale = Vector3.one / 2;
                    }
                    break;
                case "Carrots_rondelles":
                    for (int j = 0; j < item.count; j++)
                    {
                        CurrentCooked.Add(Instantiate(CarrotCut_prefab, pan.transform.position + new Vector3(Random.Range(-1, 1f), 0.2f + j * 0.01f, Random.Range(-1, 1f)), Quaternion.identity));
                        CurrentCooked[CurrentCooked.Count - 1].transform.localScale = Vector3.one / 4;
                        // Rotation is frozen on carrot slices only.
                        CurrentCooked[CurrentCooked.Count - 1].GetComponent<Rigidbody>().freezeRotation = true;
                    }
                    break;
                // An unknown name logs an error and ends the game at once as a win.
                default:
                    Debug.LogError("This ingredient is not implemented to PanCooked : " + item.name);
                    Win();
                    break;
            }
        }
        switch_side = true;
        cor = null;
        // Taps are handled from here until OnDisable removes the handler.
        InputManager.Instance.onTouchStart += CheckValidity;
    }
    #endregion
    /// <summary>
    /// Drains the burn timer and grows the burn gauge by 1.5 units forward and 1.5 units in height
    /// over timeToBurn seconds; with timeToBurn 3 that is 0.5 per second. It loses when the timer
    /// reaches zero.
    /// </summary>
    private void isBurning()
    {
        delayToBurn -= Time.deltaTime;
        capacityBurn.transform.position += Vector3.forward * Time.deltaTime * 1.5f / timeToBurn;
        capacityBurn.transform.localScale += Vector3.up * Time.deltaTime * 1.5f / timeToBurn;
        if (delayToBurn <= 0)
            Lose();
    }
    /// <summary>
    /// Moves the cooking gauge the same way as isBurning, paced by timeToValidate, while draining
    /// the cooking timer.
    /// </summary>
    private void isCooking()
    {
        capacityTime.transform.position += Vector3.forward * Time.deltaTime * 1.5f / timeToValidate;
        capacityTime.transform.localScale += Vector3.up * Time.deltaTime * 1.5f / timeToValidate;
        delay -= Time.deltaTime;
    }
    /// <summary>
    /// Chooses the phase on each frame from delay: in the first half of cooking it only cooks, and
    /// in the second half it cooks only after the flip; after delay runs out it burns until a tap
    /// or Lose. With timeToValidate 10, the flip is due after 5 seconds.
    /// </summary>
    void Update()
    {
        if (isRunning)
        {
            if (delay > 0)
            {
                if (delay <= timeToValidate / 2)
                {
                    if (switch_side)
                    {
                        if (cor == null)
                            cor = StartCoroutine(PrintBurn(textReturnMeat));
                        // Cooking time stands still while the flip is pending, so only the burn
                        // timer advances.
                        isBurning();
                    }
                    else
                        isCooking();
                }
                else
                {
                    isCooking();
                }
            }
            else
            {
                if (!Coocked)
                {
                    // The serve prompt takes over the same handle that held the flip prompt.
                    StopCoroutine(cor);
                    cor = StartCoroutine(PrintBurn(textCook));
                    Coocked = true;
                }
                isBurning();
            }
        }
    }

    /// <summary>
    /// Handles each touch start. During the flip window a raycast hit on the pan flips the food:
    /// the flip prompt stops and is hidden, and Return_Ingredient animates the pieces. Once the
    /// food is cooked, a hit on the pan stops and hides the serve prompt and wins.
    /// </summary>
    private void CheckValidity()
    {
        if (delay <= timeToValidate / 2 && switch_side)
        {
            if (InputManager.Instance.RayTouch)
                if (InputManager.Instance.Hit.transform.gameObject == pan && isRunning)
                {
                    switch_side = false;
                    StopCoroutine(cor);
                    textReturnMeat.SetActive(false);
                    StartCoroutine(Return_Ingredient());
                }
        }
        if (Coocked)
        {
            if (InputManager.Instance.Hit.transform.gameObject == pan && isRunning)
            {
                StopCoroutine(cor);
                textCook.SetActive(false);
                Win();
            }
        }
    }

    /// <summary>
    /// Ends in success: it stops Update and taps, destroys every spawned piece and blinks the win
    /// text; PrintResult later resets and hands control back.
    /// </summary>
    void Win()
    {
        isRunning = false;
        Coocked = false;
        for (int i = 0; i < CurrentCooked.Count; i++)
        {
            Destroy(CurrentCooked[i]);
        }
        // Clearing the list keeps the next OnEnable from holding destroyed objects.
        CurrentCooked.Clear();
        StartCoroutine(PrintResult(textWin));
    }
    /// <summary>
    /// Ends in failure when the burn timer runs out; besides the cleanup in Win, it also hides both
    /// prompts.
    /// </summary>
    void Lose()
    {
        isRunning = false;
        Coocked = false;
        // Stops whichever prompt is blinking, the flip or the serve one.
        StopCoroutine(cor);
        textReturnMeat.SetActive(false);
        textCook.SetActive(false);
        for (int i = 0; i < CurrentCooked.Count; i++)
        {
            Destroy(CurrentCooked[i]);
        }
        CurrentCooked.Clear();
        StartCoroutine(PrintResult(textLose));
    }
    /// <summary>
    /// Refills both timers, puts both gauges back at z -1.24 with a y scale of 0.6 while keeping
    /// their other axes, and lets Update run again.
    /// </summary>
    public void Reset()
    {
        delay = timeToValidate;
        delayToBurn = timeToBurn;

        capacityBurn.transform.position = new Vector3(capacityBurn.transform.position.x, capacityBurn.transform.position.y, -1.24f);
        capacityBurn.transform.localScale = new Vector3(capacityBurn.transform.localScale.x, 0.6f, capacityBurn.transform.localScale.z);

        capacityTime.transform.position = new Vector3(capacityTime.transform.position.x, capacityTime.transform.position.y, -1.24f);
        capacityTime.transform.localScale = new Vector3(capacityTime.transform.localScale.x, 0.6f, capacityTime.transform.localScale.z);
        isRunning = true;
    }
    /// <summary>
    /// Blinks the result text twice over four seconds, then resets and clears
    /// Script_MiniGames.Running.
    /// </summary>
    IEnumerator PrintResult(GameObject result)
    {
        result.SetActive(true);
        yield return new WaitForSeconds(1);
        result.SetActive(false);
        yield return new WaitForSeconds(1);
        result.SetActive(true);
        yield return new WaitForSeconds(1);
        result.SetActive(false);
        yield return new WaitForSeconds(1);
        Reset();
        Script_MiniGames.Running = false;
    }
    /// <summary>
    /// Blinks a prompt on and off for one second each until it is stopped through cor, and never
    /// ends by itself. Callers hide the text after stopping it, because a stop during the visible
    /// phase leaves it shown.
    /// </summary>
    IEnumerator PrintBurn(GameObject result)
    {
        while (true)
        {
            result.SetActive(true);
            yield return new WaitForSeconds(1);
            result.SetActive(false);
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// Animates the flip in 180 steps. The first 90 push every piece forward with 250/acc as acc
    /// drops from 79.5 to 35; acc is reset to 80 at step 90, the next 80 steps push back, and the
    /// last 10 zero the velocity. Every fifth step tilts each piece 10 degrees about x: 36 tilts,
    /// 360 degrees in all.
    /// </summary>
    IEnumerator Return_Ingredient()
    {
        float speed = 0.0005f;
        float acc = 80f;
        for (int i = 0; i < 180; i++)
        {
            acc -= 0.5f;
            if (i == 90)
                acc = 80;
            for (int j = 0; j < CurrentCooked.Count; j++)
            {
                if (i < 90)
                    CurrentCooked[j].GetComponent<Rigidbody>().AddForce(Vector3.forward / acc * 250);
                else if (i < 170)
                    CurrentCooked[j].GetComponent<Rigidbody>().AddForce(Vector3.back / acc * 250);
                else
                    CurrentCooked[j].GetComponent<Rigidbody>().velocity = Vector3.zero;

                if (i % 5 == 0)
                    CurrentCooked[j].transform.Rotate(new Vector3(10, 0, 0));
            }
            // Each wait lasts at least one frame, so the flip spans at least 180 frames.
            yield return new WaitForSeconds(speed);
        }
    }
    #region OnDisable
    /// <summary>
    /// Pairs with the subscription in OnEnable, so a disabled pan ignores taps.
    /// </summary>
    private void OnDisable()
    {
        InputManager.Instance.onTouchStart -= CheckValidity;
    } 
    #endregion
}
