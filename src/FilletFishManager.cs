/*
 * Runs the fish fillet minigame: the first ingredient from MiniGamesManager is spawned on the
 * board together with its list of slice directions, and the player cuts along a dotted guide whose
 * renderer stays hidden. Touch-move events measure the stroke over the guide in CheckSlide.
 * Touch-end, or the finger leaving the guide, judges the stroke in CheckSize. CheckSize pops the
 * front direction, turns the fish or drops a slice, and re-aims the guide. The animation
 * coroutines unsubscribe both handlers while they play. After the last direction is cut,
 * everything is destroyed, a finish text blinks, and Running is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Description : Manage the Fish Fillet minigame.
///
/// </summary>

public class FilletFishManager : MonoBehaviour
{ 
    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    [SerializeField] private GameObject board;

    [Header("Canvas")]
    [SerializeField] private GameObject TextFinish;


    [Header("Prefabs")]
    [SerializeField] private GameObject prefab_dotted;
    [SerializeField] private GameObject prefab_bass;


    [SerializeField] private GameObject arrow;
    /// <summary>
    /// The guide the stroke must stay on; only its collider and transform are used, and its y scale
    /// sets the stroke length required.
    /// </summary>
    private GameObject currentDotted;
    private SlideDirection currentSliceMode; 
    /// <summary>
    /// Remaining slice directions in order; the front entry is the cut being asked for and is
    /// removed once that cut succeeds.
    /// </summary>
    List<SlideDirection> sliceMode = new List<SlideDirection>();

    List<GameObject> slices = new List<GameObject>();

    /// <summary>
    /// Length of the current stroke from its start point, updated only while the touch is over the
    /// guide and zeroed after each judgement.
    /// </summary>
    private float size;
    List<GameObject> currentIngredient = new List<GameObject>();
 
    private void OnEnable()
    {
        InputManager.Instance.onTouchMoved += CheckSlide;
        InputManager.Instance.onTouchEnd += CheckSize;

        InstantiateIngredients(Script_MiniGames.GetIngredient()[0]);

        // Placed one unit along -z from the top fish, stretched to 3 on z and given a quarter turn
        // about y.
        currentDotted = Instantiate(prefab_dotted, currentIngredient[0].transform.position + Vector3.back, Quaternion.identity);
        currentDotted.transform.localScale = new Vector3(currentDotted.transform.localScale.x, currentDotted.transform.localScale.y, 3);
        currentDotted.transform.Rotate(Vector3.up * 90);
        currentDotted.GetComponent<MeshRenderer>().enabled = false;
    }

    void InstantiateIngredients(CookingIngredient typeOfIngredient)
    {
        switch (typeOfIngredient.name)
        {
            case "Bass":
                // The fish added first sits 0.3 higher than the second, and it is the one
                // RemoveFishSlice later lifts off as a slice.
                currentIngredient.Add(Instantiate(prefab_bass, board.transform.position + (Vector3.up * 1.3f), Quaternion.identity));
                currentIngredient.Add(Instantiate(prefab_bass, board.transform.position + Vector3.up, Quaternion.identity));
                sliceMode.AddRange(BassData.Slice_Mode());
                break;
            default:
                Debug.LogError("Ingredient not implemented : " + typeOfIngredient.name);
                break;
        }
        currentSliceMode = sliceMode[0];
    }
  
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


        for (int i = 0; i < slices.Count; i++) Destroy(slices[i]);
        slices.Clear();

        // Clearing Running releases the WaitUntil in MiniGamesManager.SwitchMinigames, which then
        // deactivates the current minigame object and launches the next step.
        Script_MiniGames.Running = false;
    }
    void FinishToCut() //Final Events when the ingredients is finich
    {
        Destroy(currentDotted);
        for(int i = 0; i < currentIngredient.Count; i++) Destroy(currentIngredient[i]);
        currentIngredient.Clear();

        StartCoroutine(PrintResult(TextFinish));
    }

    void CheckSlide()
    {
        if (sliceMode.Count > 0 && InputManager.Instance.RayTouch)
        {
            // While the touch is over the guide, the stroke length keeps updating; once it moves
            // off, the stroke is judged at once instead of on release.
            if (InputManager.Instance.Hit.collider.gameObject.tag == "Dotted") size = Vector3.Distance(InputManager.Instance.StartPosition, InputManager.Instance.EndPosition);
            else CheckSize();
        }
    }
    void CheckSize()
    {
        if (sliceMode.Count > 0)
        {
            // A stroke must cover 80% of the guide's y scale; for example, a scale of 5 needs a
            // stroke of at least 4.
            float dottedLength = currentDotted.transform.localScale.y * 0.8f;

            if (size >= dottedLength && InputManager.Instance.Slide == currentSliceMode)
            {
                if (sliceMode.Count > 1)
                {
                    // With exactly three directions left, the top fish slides off as a slice; any
                    // other intermediate cut turns the fish instead.
                    if (sliceMode.Count != 3)
                        StartCoroutine(RotateFish());
                    else
                        StartCoroutine(RemoveFishSlice(currentIngredient[0]));
         
                    sliceMode.RemoveAt(0);

                    if (currentSliceMode != sliceMode[0])
                    {
                        // Switching between horizontal and vertical, or between the two diagonals,
                        // turns the guide a quarter turn; any other change of direction turns it
                        // 45 degrees.
                        if ((sliceMode[0] == SlideDirection.Horizontal && currentSliceMode == SlideDirection.Vertical) ||
                            (sliceMode[0] == SlideDirection.Vertical && currentSliceMode == SlideDirection.Horizontal) ||
                            (sliceMode[0] == SlideDirection.TopLeftToBotRight && currentSliceMode == SlideDirection.BotLeftToTopRight) ||
                            (sliceMode[0] == SlideDirection.BotLeftToTopRight && currentSliceMode == SlideDirection.TopLeftToBotRight))
                        {
                            currentDotted.transform.Rotate(Vector3.up * 90);
                        }
                        else
                        {
                            currentDotted.transform.Rotate(Vector3.up * 45);
                        }
                    }
                    currentSliceMode = sliceMode[0];
                }
                else
                {
                    sliceMode.RemoveAt(0);
                    FinishToCut();
                }
            }
            // Reset on every judgement, successful or not, so a stroke that fell short does not
            // carry into the next one.
            size = 0;
        }
    }
    IEnumerator RotateFish()
    {
        InputManager.Instance.onTouchMoved -= CheckSlide;
        InputManager.Instance.onTouchEnd -= CheckSize;

        currentDotted.SetActive(false);
        arrow.SetActive(false);

        // 90 steps of 2 degrees turn every fish half a turn about y; each step yields, so the turn
        // spreads over at least 90 frames.
        for (int i = 0; i < 90; i++)
        {
            for (int k = 0; k < currentIngredient.Count; k++)
                currentIngredient[k].transform.Rotate(Vector3.up * 2);

            yield return new WaitForSeconds(0.0001f);
        }

        InputManager.Instance.onTouchMoved += CheckSlide;
        InputManager.Instance.onTouchEnd += CheckSize;

        currentDotted.SetActive(true);
        arrow.SetActive(true);
        yield return null;
    }
    IEnumerator RemoveFishSlice(GameObject Slice)
    {
        InputManager.Instance.onTouchMoved -= CheckSlide;
        InputManager.Instance.onTouchEnd -= CheckSize;

        currentDotted.SetActive(false);
        arrow.SetActive(false);

        // 180 steps of one degree roll the slice half a turn about z while it drifts along -x by
        // frame time times 5; the slice is then hidden rather than destroyed, and FinishToCut
        // destroys it with the rest.
        for (int i = 0; i < 180; i++)
        {
            Slice.transform.Rotate(Vector3.forward);
            Slice.transform.position -= Vector3.right * Time.deltaTime * 5;
            yield return new WaitForSeconds(0.005f);
        }
        
        InputManager.Instance.onTouchMoved += CheckSlide;
        InputManager.Instance.onTouchEnd += CheckSize;

        currentDotted.SetActive(true);
        arrow.SetActive(true);

        Slice.SetActive(false);
        yield return null;
    }

    void OnDisable()
    {
        // Mirrors the subscriptions made in OnEnable so a disabled game stops reacting to touches.
        InputManager.Instance.onTouchMoved -= CheckSlide;
        InputManager.Instance.onTouchEnd -= CheckSize;
    }


}
