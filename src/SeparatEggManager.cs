/*
 * Runs an egg-separating mini game driven by swipes over a dotted guide. OnEnable subscribes to
 * touch moves and ends, spawns the guide and two eggs, and queues four horizontal swipes. A long
 * enough swipe in the expected direction starts RotateEgg, which pauses input, swings one egg
 * around a pivot and back, and takes one swipe off the queue. After the last swipe, the guide and
 * eggs are destroyed and the finish text blinks before the manager's Running flag is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SeparatEggManager : MonoBehaviour
{
    #region Data

    [SerializeField] private GameObject board;

    [Header("Prefabs")]
    [SerializeField] private GameObject prefab_dotted;
    [SerializeField] private GameObject prefab_egg;
    [SerializeField] private GameObject PivotPoint;
    private GameObject currentDotted;
    /// <summary>
    /// Holds the two eggs: index 0 spawns on the left and index 1 on the right of the board.
    /// </summary>
    private List<GameObject> currentIngredient = new List<GameObject>();

    [Header("Canvas")]
    [SerializeField] private GameObject TextFinish;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    /// <summary>
    /// Queue of swipes still required, consumed from the front; currentSliceMode is set from its
    /// first entry.
    /// </summary>
    List<SlideDirection> sliceMode = new List<SlideDirection>();
    List<GameObject> slices = new List<GameObject>();
    SlideDirection currentSliceMode;
    /// <summary>
    /// Length of the current swipe while it stays on the guide; it is reset to 0 after each check.
    /// </summary>
    float size;
    #endregion
    #region Enable
    void OnEnable()
    {
        InputManager.Instance.onTouchMoved += CheckSlide;
        InputManager.Instance.onTouchEnd += CheckSize;
        // The guide sits one unit back from the board, stretched to 3 along z and given a quarter
        // turn.
        currentDotted = Instantiate(prefab_dotted, board.transform.position + Vector3.back, Quaternion.identity);
        currentDotted.transform.localScale = new Vector3(currentDotted.transform.localScale.x, currentDotted.transform.localScale.y, 3);
        currentDotted.transform.Rotate(Vector3.up * 90);
        // Looks up the first listed ingredient in the data bank by its fileIndex.
        InstantiateIngredients(DataBank.Instance.ingredientBank[Script_MiniGames.GetIngredient()[0].fileIndex]);
        // The left egg moves first on every start.
        IsLeft = true;
    }
    #endregion

    /// <summary>
    /// Spawns the two eggs turned 90 degrees about x and appends four Horizontal entries to the
    /// queue.
    /// </summary>
    void InstantiateIngredients(Ingredient typeOfIngredient)
    {
                currentIngredient.Add(Instantiate(prefab_egg, board.transform.position + new Vector3(-2, 1, 1), Quaternion.identity));
                currentIngredient.Add(Instantiate(prefab_egg, board.transform.position + Vector3.one + Vector3.right, Quaternion.identity));
                for (int i = 0; i < 4; i++)
                {
                    sliceMode.Add(SlideDirection.Horizontal);
                }
                currentIngredient[0].transform.Rotate(Vector3.right * 90);
                currentIngredient[1].transform.Rotate(Vector3.right * 90);
        // Reads index 0, which the loop above has just filled.
        currentSliceMode = sliceMode[0];
    }

    /// <summary>
    /// Blinks the text twice over four seconds, clears slices and hands control back by clearing
    /// Running.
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
        for (int i = 0; i < slices.Count; i++)
        {
            Destroy(slices[i]);
        }
        slices.Clear();
        Script_MiniGames.Running = false;

    }

    #region Methods
    /// <summary>
    /// Tears down the guide and both eggs; the list is cleared so indices 0 and 1 are free on the
    /// next start.
    /// </summary>
    void FinishToCut()
    {
        Destroy(currentDotted);
        Destroy(currentIngredient[0]);
        Destroy(currentIngredient[1]);
        currentIngredient.Clear();
        StartCoroutine(PrintResult(TextFinish));
    }

    /// <summary>
    /// While the ray is on the guide, each move measures the swipe from its start to its current
    /// end position; once the ray leaves the guide, the swipe is judged at once, as on release.
    /// </summary>
    void CheckSlide()
    {
        if (sliceMode.Count > 0 && InputManager.Instance.RayTouch)
        {
            if (InputManager.Instance.Hit.collider.gameObject.tag == "Dotted")
            {
                size = Vector3.Distance(InputManager.Instance.StartPosition, InputManager.Instance.EndPosition);
            }
            else
                CheckSize();
        }
    }
    /// <summary>
    /// Judges a swipe on release or when it leaves the guide: it passes when its length is at least
    /// 80% of the guide's y scale and its direction matches currentSliceMode. With a guide y scale
    /// of 5, the swipe must cover 4 units.
    /// </summary>
    void CheckSize()
    {
        if (sliceMode.Count > 0)
        {
            float normalSize = (currentDotted.transform.localScale.y) * .8f;
            if (size >= normalSize && InputManager.Instance.Slide == currentSliceMode)
            {
                StartCoroutine(RotateEgg());
                // Turns the guide when the queue head differs from the current direction: 90
                // degrees between horizontal and vertical or between the two diagonals, and 45
                // degrees for any other pair.
                if (sliceMode.Count > 1 && currentSliceMode != sliceMode[0])
                {
                    if ((sliceMode[0] == SlideDirection.Horizontal && currentSliceMode == SlideDirection.Vertical
                    || sliceMode[0] == SlideDirection.Vertical && currentSliceMode == SlideDirection.Horizontal
                    || sliceMode[0] == SlideDirection.TopLeftToBotRight && currentSliceMode == SlideDirection.BotLeftToTopRight
                    || sliceMode[0] == SlideDirection.BotLeftToTopRight && currentSliceMode == SlideDirection.TopLeftToBotRight))
                    {
                        currentDotted.transform.Rotate(Vector3.up * 90);
                    }
                    else
                    {
                        currentDotted.transform.Rotate(Vector3.up * 45);
                    }
                }
            }
            // Resetting here means a second end event for the same swipe finds a length of 0 and
            // fails.
            size = 0;
        }
    }
    /// <summary>
    /// Set true again by each OnEnable; RotateEgg flips it after choosing an egg.
    /// </summary>
    bool IsLeft = true;
    /// <summary>
    /// Plays the turn with both touch handlers detached and the guide hidden, so no swipe is judged
    /// during it. The egg chosen by IsLeft is parented to the pivot, IsLeft flips, and the other
    /// egg is unparented. The pivot turns 72 degrees in 2-degree steps, pauses half a second and
    /// turns back; which egg rides along sets the direction.
    /// </summary>
    IEnumerator RotateEgg()
    {
        InputManager.Instance.onTouchMoved -= CheckSlide;
        InputManager.Instance.onTouchEnd -= CheckSize;
        currentDotted.SetActive(false);
        int index = (IsLeft == true) ? 0 : 1;
        currentIngredient[index].transform.parent = PivotPoint.transform;

        IsLeft = !IsLeft;
        index = (IsLeft == true) ? 0 : 1;
        currentIngredient[index].transform.parent = null;

        if (index == 1)
        {
            for (int i = 0; i < 36; i++)
            {
                PivotPoint.transform.Rotate(Vector3.up * 2);
                // Each wait lasts at least one frame, so a 36-step swing takes at least 36 frames.
                yield return new WaitForSeconds(0.0001f);
            }

            yield return new WaitForSeconds(0.5f);

            for (int i = 0; i < 36; i++)
            {
                PivotPoint.transform.Rotate(Vector3.down * 2);
                yield return new WaitForSeconds(0.0001f);
            }
        }
        else
        {
            for (int i = 0; i < 36; i++)
            {
                PivotPoint.transform.Rotate(Vector3.down * 2);
                yield return new WaitForSeconds(0.0001f);
            }

            yield return new WaitForSeconds(0.5f);

            for (int i = 0; i < 36; i++)
            {
                PivotPoint.transform.Rotate(Vector3.up * 2);
                yield return new WaitForSeconds(0.0001f);
            }
        }
        InputManager.Instance.onTouchMoved += CheckSlide;
        InputManager.Instance.onTouchEnd += CheckSize;
        currentDotted.SetActive(true);
        // The swipe is consumed only after the animation; an empty queue ends the game, otherwise
        // the next direction becomes current.
        sliceMode.RemoveAt(0);
        if (sliceMode.Count == 0)
        {
            FinishToCut();
        }
        else
            currentSliceMode = sliceMode[0];
        yield return null;
    }
    #endregion

    #region OnDisable
    /// <summary>
    /// Pairs with OnEnable; RotateEgg reattaches both handlers itself when a turn finishes.
    /// </summary>
    void OnDisable()
    {
        InputManager.Instance.onTouchMoved -= CheckSlide;
        InputManager.Instance.onTouchEnd -= CheckSize;
    }
    #endregion
}
