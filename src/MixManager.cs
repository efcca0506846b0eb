/*
 * Runs the stirring minigame: soup objects are spawned for each ingredient, and dragging over a
 * dotted guide turns the spoon and counts down a stir time shown on the time gauge. In a hot mix,
 * a burn countdown runs on every frame without a touch and also whenever the touch is off the
 * guide. Stirring on the guide refills that countdown and shrinks the burn gauge. The spoon's
 * active state serves as the in-progress flag: Win and Lose hide it, which stops Update, and
 * PrintResult then clears Running for MiniGamesManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This Class manatge the Mix Minigame. The Player will stir the soup.
/// </summary>
/// 
public class MixManager : MonoBehaviour
{
    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;
   
    [SerializeField] private GameObject Board;
    [SerializeField] private GameObject Spoon;

    [Header("Data")]
    [SerializeField] int speedRotate  = 20;
    [SerializeField] int speedToBurn  = 1;
    [SerializeField] bool isHotMix    = true;

    [Header("Prefabs")]
    [SerializeField] GameObject prefab_Dotted;
    [SerializeField] GameObject prefab_Soup;

    [SerializeField] float timeToValidate;
    [SerializeField] float timeToBurn;

    /// <summary>
    /// A fixed burn amount per call, not scaled by frame time.
    /// </summary>
    float delta_time_burn = 0.006f; 

    [Header("Capacity")]
    [SerializeField] GameObject capacityBurn;
    [SerializeField] GameObject capacityTime;
    [SerializeField] GameObject Fire_Image;

    [Header("Canvas")]
    [SerializeField] GameObject textLose;
    [SerializeField] GameObject textWin;

    private float delay;

    /// <summary>
    /// Set by touch-move and cleared by touch-end, so Update only burns while no finger is down.
    /// </summary>
    private bool isTouch = false;
    private float delayToBurn = 1000;
    private List<GameObject> CurrentCooked = new List<GameObject>();

    private void OnEnable()
    {
        foreach (var ing in Script_MiniGames.GetIngredient())
        {
            for (int i = 0; i < ing.count; i++)
            {
                // Copies are scattered randomly across the board and raised 0.01 apart per index
                // within one ingredient.
                CurrentCooked.Add(Instantiate(prefab_Soup, Board.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), 1 + (i * 0.01f), Random.Range(-1.0f, 1.0f)), Quaternion.identity));
                CurrentCooked[CurrentCooked.Count - 1].transform.Rotate(Vector3.right * 90);
            }
        }

        // Both countdowns start at 40% of their configured time; for example, timeToBurn 5 gives a
        // burn budget of 2, which lasts about 334 calls to GoingToBurn at 0.006 each.
        delay           = timeToValidate / 2.5f;
        delayToBurn     = timeToBurn / 2.5f;
        

        InputManager.Instance.onTouchMoved  += CheckValidity;
        InputManager.Instance.onTouchEnd    += CheckTime;
        // The last win or loss hid the spoon.
        Spoon.SetActive(true);

        if(!isHotMix)
        {
            capacityBurn.SetActive(false);
            Fire_Image.SetActive(false);
        }
    }

    void GoingToBurn()
    {
         delayToBurn -= delta_time_burn;
         capacityBurn.transform.position  += Vector3.forward * 0.004f *speedToBurn/timeToBurn ;
         capacityBurn.transform.localScale += Vector3.up * 0.004f * speedToBurn / timeToBurn;

         if (delayToBurn <= 0)  Lose();
    }

    void Update()
    {
        // A win takes priority over burning; once Win or Lose hides the spoon, neither branch runs
        // again.
        if (delay <= 0 && Spoon.activeSelf==true) Win();
        else if (Spoon.activeSelf==true && isTouch==false && isHotMix==true) GoingToBurn();
    }

    void CheckValidity()
    {        
        isTouch = true;
        if (Spoon.activeSelf==true)
        {
                if (InputManager.Instance.Hit.transform.CompareTag("Dotted"))
                {
                    

                    if (Spoon)
                    {
                        Spoon.transform.RotateAround(Board.transform.position, Vector3.up, speedRotate * Time.deltaTime);
                    }

                    // Each stir adds one burn step and then ten more, each only while the total
                    // stays at or under the starting budget of timeToBurn/2.5.
                    if(delayToBurn + delta_time_burn <= (timeToBurn/2.5f )) delayToBurn += delta_time_burn;
                    if (delayToBurn + delta_time_burn*10 <= (timeToBurn/2.5f))  delayToBurn += delta_time_burn*10;

                    if (isHotMix==true)
                    {
                        // The burn gauge shrinks only down to a z of -3 and a y scale of 0.6.
                        if ((capacityBurn.transform.position.z > -3) && (capacityBurn.transform.localScale.y > 0.6f))
                            {
                                capacityBurn.transform.position -= Vector3.forward * 0.004f * speedToBurn;
                                capacityBurn.transform.localScale -= Vector3.up * 0.004f * speedToBurn;
                            }
                    }                    

                    // Stir progress counts the frame time spent moving over the guide.
                    delay                       -= Time.deltaTime;
                    capacityTime.transform.position += Vector3.forward * 0.02f / timeToValidate;
                    capacityTime.transform.localScale += Vector3.up * 0.02f / timeToValidate;
                }
            else if (isHotMix==true) GoingToBurn();     
        }

    }

    void CheckTime()
    {
        isTouch = false;
        // This compares the configured timeToValidate rather than the running delay, so a release
        // wins only when that setting is zero or below.
        if (timeToValidate <= 0) Win();
    }

    void Win()
    {
        Spoon.SetActive(false);
        StartCoroutine(PrintResult(textWin));
    }
    void Lose()
    {
        Spoon.SetActive(false);
        StartCoroutine(PrintResult(textLose)); 
    }

    IEnumerator PrintResult(GameObject result)
    {
        // The soup objects are destroyed first; the result text then blinks twice over four
        // seconds before Running is cleared.
        for (int i = 0; i < CurrentCooked.Count; i++) Destroy(CurrentCooked[i]);

        result.SetActive(true);
        yield return new WaitForSeconds(1);
        result.SetActive(false);
        yield return new WaitForSeconds(1);
        result.SetActive(true);
        yield return new WaitForSeconds(1);
        result.SetActive(false);
        yield return new WaitForSeconds(1);

        Script_MiniGames.Running = false;
    }

    private void OnDisable()
    {
        InputManager.Instance.onTouchMoved -= CheckValidity;
        InputManager.Instance.onTouchEnd -= CheckTime;
    }


}
