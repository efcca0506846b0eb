/*
 * Runs a cutting mini game for the ingredients MiniGamesManager returns, one at a time in list
 * order. OnEnable spawns the current ingredient and, through InstantiateIngredients and
 * FindPosTocut, fills two parallel queues: cut positions and required swipe directions. Dragging
 * over the object tagged Dotted measures the swipe. On release, CheckSize accepts the cut if the
 * swipe is long enough and in the expected direction, then moves the guide to the next queued cut.
 * When the queues are empty, FinishToCut shows the result, and PrintResult either sets up the next
 * ingredient or clears Running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutManager : MonoBehaviour
{
    [SerializeField] private GameObject board;

    [Header("Canvas")]
    [SerializeField] private GameObject TextFinish;
    [SerializeField] private GameObject CutDottedPanel;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;


    [Header("Prefabs")]
    [SerializeField] private GameObject prefab_dotted;
    [SerializeField] private GameObject prefab_carrot;
    [SerializeField] private GameObject prefab_tomato;
    [SerializeField] private GameObject prefab_orange;
    [SerializeField] private GameObject prefab_onion;
    [SerializeField] private GameObject prefab_slice_carrot;
    [SerializeField] private GameObject prefab_quarter_orange;

    private GameObject currentIngredient;
    private GameObject currentDotted;

    /// <summary>
    /// Cut positions and their slide directions are consumed together from index 0, so both lists
    /// must stay the same length.
    /// </summary>
    private List<Vector3> posToCut= new List<Vector3>();
    private List<SlideDirection> sliceMode = new List<SlideDirection>();
    private SlideDirection currentSliceMode;

    /// <summary>
    /// FinishToCut writes the four pieces at indexes 0 to 3, so this list must be empty when a
    /// non-carrot ingredient finishes; PrintResult clears it each round.
    /// </summary>
    private List<GameObject> slices = new List<GameObject>();

    private float size;

    private int nbofSlice;

    /// <summary>
    /// True for the carrot, whose slices appear one per accepted cut, and false for ingredients
    /// that split into four pieces only at the end.
    /// </summary>
    private bool slices_realtime;
    private List<GameObject> slicesIngredients = new List<GameObject>();

    /// <summary>
    /// Position in MiniGamesManager's ingredient list; PrintResult advances it and resets it to 0
    /// after the last ingredient.
    /// </summary>
    private int index;

    private void OnEnable()
    {
        InputManager.Instance.onTouchMoved += CheckSlide;
        InputManager.Instance.onTouchEnd += CheckSize;
        InstantiateIngredients(Script_MiniGames.GetIngredient()[index]);
        // Reset after InstantiateIngredients has run, so the carrot slice offsets in CheckSize
        // count from 1 for each ingredient.
        nbofSlice = 0;
        currentDotted = Instantiate(prefab_dotted, posToCut[0], Quaternion.identity);
        currentDotted.transform.localScale=new Vector3(currentDotted.transform.localScale.x, currentDotted.transform.localScale.y,3);
        // Hiding only the mesh leaves physics untouched, so the raycast that CheckSlide tests can
        // still hit the guide; what the player sees is the panel placed at the cut point's screen
        // position.
        currentDotted.GetComponent<MeshRenderer>().enabled = false;
        CutDottedPanel.SetActive(true);
        CutDottedPanel.transform.position = GameManager.Instance.MainCamera.WorldToScreenPoint(posToCut[0]);
        // Turns the guide to match the first required swipe: 90 degrees for Horizontal, 45 degrees
        // one way or the other for the diagonals, and none for Vertical.
        if (sliceMode[0] == SlideDirection.Horizontal)
        {
            currentDotted.transform.Rotate(Vector3.up * 90);
        }
        else if (sliceMode[0] == SlideDirection.TopLeftToBotRight)
        {
            currentDotted.transform.Rotate(Vector3.down * 45);
        }
        else if (sliceMode[0] == SlideDirection.BotLeftToTopRight)
        {
            currentDotted.transform.Rotate(Vector3.up * 45);
        }
    }

    private void InstantiateIngredients(CookingIngredient typeOfIngredient)
    {
        switch (typeOfIngredient.name)
        {
            case "Carrots":
                currentIngredient = Instantiate(prefab_carrot, board.transform.position + Vector3.up, prefab_carrot.transform.rotation);
                currentIngredient.transform.Rotate(Vector3.back*90);
                for (int i = 0; i < 10; i++)
                    slicesIngredients.Add(currentIngredient.transform.GetChild(i).gameObject);
                FindPosTocut(currentIngredient.transform.position, CarrotData.Size, CarrotData.NbSlices,typeOfIngredient);
                slices_realtime = true;
                break;
            case "Orange":
                currentIngredient = Instantiate(prefab_orange, board.transform.position + Vector3.up, prefab_orange.transform.rotation);
                FindPosTocut(currentIngredient.transform.position, OrangeData.Size, OrangeData.NbSlices,typeOfIngredient,true);
                slices_realtime = false;
                break;
            case "Tomato":
                currentIngredient = Instantiate(prefab_tomato, board.transform.position + Vector3.up, prefab_tomato.transform.rotation);
                FindPosTocut(currentIngredient.transform.position, TomatoData.Size, TomatoData.NbSlices,typeOfIngredient,true);
                slices_realtime = false;
                break;
            default:
                Debug.LogError("Not implemented");
                break;
        }
    }

    private void FindPosTocut(Vector3 posObject, float sizeOfObject,float nbOfSlice, CookingIngredient typeOfIngredient, bool centered=false)
    {
        var TruePos = Vector3.zero;

        if (nbofSlice == 0)
            nbofSlice++;
        var ratioSize = sizeOfObject / nbOfSlice;
        // Uncentered cuts start from the object's left edge; centered ones shift left by the whole
        // size, which the loop then adds back.
        if (!centered)
            posObject -= Vector3.right * sizeOfObject / 2;
        else
            posObject -= Vector3.right * sizeOfObject;

        for (int i = 0; i < nbOfSlice; i++)
        {
            if (!centered)
                TruePos = posObject + Vector3.up * 2 + Vector3.right * (ratioSize * (i * 0.5F) + 1.5F) + Vector3.back * 1.5F;
            else
                TruePos = posObject + Vector3.up * 2 + Vector3.right * (sizeOfObject) + Vector3.back*2;
            posToCut.Add(TruePos);
        }

        switch (typeOfIngredient.name)
        {
            case "Carrots":
                sliceMode.AddRange(CarrotData.Slice_Mode());
                // The carrot is moved 0.3 to the right only after its cut points have been
                // computed from its earlier position.
                currentIngredient.transform.position += Vector3.right*0.3f;
                break;
            case "Orange":
                sliceMode.AddRange(OrangeData.Slice_Mode());
                break;
            case "Tomato":
                sliceMode.AddRange(TomatoData.Slice_Mode());
                break;
            default:
                break;
        }
        currentSliceMode = sliceMode[0];
    }

    /// <summary>
    /// Blinks the result for four seconds and clears the pieces. It then either ends the game or,
    /// for the next ingredient, calls OnDisable before OnEnable so the input handlers are not
    /// subscribed twice.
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

        for (int i = 0; i < slices.Count; i++)
            Destroy(slices[i]);
       
        slices.Clear();
        index++;
        if (Script_MiniGames.GetIngredient().Count <= index)
        {
            index = 0;
            Script_MiniGames.Running = false;
        }
        else
        {
            OnDisable();
            OnEnable();
        }
    }

    private void FinishToCut()
    {
        // The position is read before the ingredient is destroyed, because the pieces are placed
        // around it.
        var TruePos = currentIngredient.transform.position;
        Destroy(currentDotted);

        Destroy(currentIngredient);
        CutDottedPanel.SetActive(false);
        if (!slices_realtime)
        {
            GameObject o = null;
            switch (Script_MiniGames.GetIngredient()[index].name)
            {
                case "Tomato":
                    o = prefab_quarter_orange;
                    break;
                case "Orange":
                    o = prefab_quarter_orange;
                    break;
                default:
                    break;
            }
            // The four pieces go to the diagonal corners (-1,+1), (+1,+1), (+1,-1) and (-1,-1) in
            // x and z around the ingredient, each turned by a different multiple of 45 degrees.
            slices.Add(Instantiate(o, TruePos - new Vector3(1, 0, -1), Quaternion.identity));
            slices[0].transform.Rotate(Vector3.up * 45);
            slices.Add(Instantiate(o, TruePos + new Vector3(1, 0, 1), Quaternion.identity));
            slices[1].transform.Rotate(Vector3.up * 135);
            slices.Add(Instantiate(o, TruePos - new Vector3(-1, 0, 1), Quaternion.identity));
            slices[2].transform.Rotate(Vector3.down * 135);
            slices.Add(Instantiate(o, TruePos + new Vector3(-1, 0, -1), Quaternion.identity));
            slices[3].transform.Rotate(Vector3.down * 45);
        }

        StartCoroutine(PrintResult(TextFinish));

    }

    private void CheckSlide()
    {
        if (posToCut.Count > 0)
        {
            // Sliding off the guide ends the stroke at once, so CheckSize judges what was measured
            // up to that point and then resets it.
            if (InputManager.Instance.Hit.collider.gameObject.tag=="Dotted")
            {
                // Measured in screen pixels from where the touch started to where it is now.
                size = Vector3.Distance(InputManager.Instance.StartPosition, InputManager.Instance.EndPosition);
            }
            else
                CheckSize();
        }
    }

    private void CheckSize()
    {
        if (posToCut.Count > 0)
        {
            // The swipe must cover 80% of the guide's y scale; for a scale of 5, that is 4.
            var dotSize = currentDotted.transform.localScale.y*0.8f;
            if (size >= dotSize && InputManager.Instance.Slide == currentSliceMode)
            {
                if (slices_realtime)
                {
                    var pos = posToCut[0];
                    pos -= Vector3.up * 2.5F + Vector3.back * 2;
                    // The slice is placed relative to the cut point: 2.5 down, 2 toward +z, then 3
                    // − 0.2·n to the left and 0.1·n up. The first slice lands 2.8 left and 0.1 up,
                    // the second 2.6 left and 0.2 up.
                    pos -= Vector3.right * (3 - ++nbofSlice * 0.2F);
                    pos += Vector3.up * (nbofSlice * 0.1F);
                    slices.Add(Instantiate(prefab_slice_carrot, pos, Quaternion.identity));
                    slices[slices.Count - 1].transform.Rotate(0, 0, -10);
                    // Removes one piece of the whole carrot per accepted cut, starting from the
                    // front of the list.
                    Destroy(slicesIngredients[0]);
                    slicesIngredients.RemoveAt(0);
                }
                if (posToCut.Count > 1)
                {
                    posToCut.RemoveAt(0);
                    sliceMode.RemoveAt(0);
                    currentDotted.transform.position = posToCut[0];
                    CutDottedPanel.transform.position = GameManager.Instance.MainCamera.WorldToScreenPoint(posToCut[0]);
                    // Guide rotations are relative, so a switch between perpendicular directions
                    // turns the guide 90 degrees and any other change turns it 45 degrees.
                    if (currentSliceMode != sliceMode[0])
                    {
                        if (((sliceMode[0] == SlideDirection.Horizontal && currentSliceMode==SlideDirection.Vertical)
                            || (sliceMode[0] == SlideDirection.Vertical && currentSliceMode == SlideDirection.Horizontal)
                            || (sliceMode[0] == SlideDirection.TopLeftToBotRight && currentSliceMode == SlideDirection.BotLeftToTopRight)
                            || (sliceMode[0] == SlideDirection.BotLeftToTopRight && currentSliceMode == SlideDirection.TopLeftToBotRight)))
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
                    // On the last cut the queues are emptied, which also makes CheckSlide and
                    // CheckSize ignore input until setup runs again.
                    posToCut.RemoveAt(0);
                    sliceMode.RemoveAt(0);
                    FinishToCut();
                }
            }
            // Cleared after every check, accepted or not, so a rejected swipe does not carry over.
            size =0;
        }
    }

    private void OnDisable()
    {
        InputManager.Instance.onTouchMoved -= CheckSlide;
        InputManager.Instance.onTouchEnd -= CheckSize;
    }
}
