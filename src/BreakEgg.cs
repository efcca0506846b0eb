/*
 * Runs an egg-cracking mini game: an egg prefab follows the point under the pointer, and each tap
 * on the plate cracks it into a broken egg beside the plate and spawns the next egg. The number of
 * eggs is read from the first ingredient MiniGamesManager returns when the component is enabled.
 * After the last egg, the win text blinks, the broken eggs are removed and Running on
 * MiniGamesManager is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BreakEgg : MonoBehaviour
{
    [Header("Objects")]
    [SerializeField] private GameObject plate;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    [Header("Prefab")]
    [SerializeField] private GameObject prefab_Egg;
    [SerializeField] private GameObject prefab_BreakEgg;

    [Header("Canvas")]
    [SerializeField] private GameObject TextWin;


    private int nbIngredients;
    private GameObject CurrentIngredient;

    /// <summary>
    /// Broken eggs spawned so far, kept only so PrintResult can destroy them when the game ends.
    /// </summary>
    private List<GameObject> breakEggs_obj = new List<GameObject>();
    private Camera cam;

    private void OnEnable()
    {
        nbIngredients = Script_MiniGames.GetIngredient()[0].count;
        InputManager.Instance.onTouchStart += BreakEggs;
        CurrentIngredient = Instantiate(prefab_Egg, Vector3.up, Quaternion.identity);
        CurrentIngredient.transform.Rotate(Vector3.right*65);
        cam = Camera.main;
    }

    /// <summary>
    /// Blinks the result twice, one second on and one second off, so the cleanup runs four seconds
    /// after the win.
    /// </summary>
    private IEnumerator PrintResult(GameObject result)
    {
        result.SetActive(true);
        yield return new WaitForSeconds(1);
        result.SetActive(false);
        yield return new WaitForSeconds(1);
        result.SetActive(true);
        yield return new WaitForSeconds(1);
        result.SetActive(false);
        yield return new WaitForSeconds(1);

        for (int i = 0; i < breakEggs_obj.Count; i++)
            Destroy(breakEggs_obj[i]);

        breakEggs_obj.Clear();
        Script_MiniGames.Running = false;
    }

    private void Win()
    {
        // The last egg is cracked; later taps on the plate no longer count.
        InputManager.Instance.onTouchStart -= BreakEggs;
        StartCoroutine(PrintResult(TextWin));
    }
    // Update is called once per frame
    private void Update()
    {
        if (nbIngredients > 0)
        {
            // Hit is the last raycast result from InputManager, so the egg floats one unit above
            // whatever surface is under the pointer.
            CurrentIngredient.transform.position=InputManager.Instance.Hit.point + Vector3.up;
        }
    }


    private void BreakEggs()
    {
        // Only a tap whose raycast lands on an object named exactly Plate counts, and each such
        // tap cracks one egg.
        if (InputManager.Instance.Hit.transform.gameObject.name=="Plate")
        {
            nbIngredients--;
            Destroy(CurrentIngredient);
            // The broken egg appears one unit above the plate, offset by a random x and z in [-1,
            // 1].
            breakEggs_obj.Add(Instantiate(prefab_BreakEgg, plate.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 1, UnityEngine.Random.Range(-1f, 1f)), prefab_BreakEgg.transform.rotation));
            if (nbIngredients > 0)
            {
                CurrentIngredient = Instantiate(prefab_Egg, Vector3.up, Quaternion.identity);
                CurrentIngredient.transform.Rotate(Vector3.right * 65);
            }
            else
                Win();
        }
    }

    private void OnDisable()
    {
        InputManager.Instance.onTouchStart -= BreakEggs;
    }


}
