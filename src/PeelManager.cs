/*
 * Runs the peeling mini game for the ingredients listed by the mini game manager, one at a time.
 * CreateIngredient spawns the model for the current index and collects its child objects as skin
 * pieces. Holding a touch on the body or on a tagged piece tears off one piece each
 * DelayBeetweenPeel seconds. Removing the last piece destroys the model and blinks the win text,
 * then the game either moves to the next ingredient by rerunning the disable and enable handlers
 * or clears the manager's Running flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PeelManager : MonoBehaviour
{
    #region Data

    [SerializeField] private GameObject Board;
    private GameObject currentIngredient;

    [Header("Prefabs")]
    [SerializeField] private GameObject prefab;

    [Header("Canvas")]
    [SerializeField] private GameObject textWin;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    [Header("Data")]
    [SerializeField] private float DelayBeetweenPeel = 0.2f;


    List<GameObject> pieceOfIngredient = new List<GameObject>();

    /// <summary>
    /// Timer collects touch time toward the next peel; index selects the ingredient in the
    /// manager's list.
    /// </summary>
    float Timer = 0;
    int index;

    #endregion

    #region Enable
    void OnEnable()
    {
        CreateIngredient();
        InputManager.Instance.onTouchMoved += CheckMovement;
        GameManager.Instance.EnableRaycastAtRelease();
    }

    #endregion

    #region Methods

    IEnumerator PrintResult()
    {
        textWin.SetActive(true);
        yield return new WaitForSeconds(1);
        textWin.SetActive(false);
        yield return new WaitForSeconds(1);
        textWin.SetActive(true);
        yield return new WaitForSeconds(1);
        textWin.SetActive(false);
        yield return new WaitForSeconds(1);
        index++;
        // With two ingredients, the first win makes index 1 and restarts; the second makes it 2
        // and ends.
        if (Script_MiniGames.GetIngredient().Count <= index)
        {
            // The next step starts again from its first ingredient.
            index = 0;
            Script_MiniGames.Running = false;
        }
        else
        {
            // Unsubscribing first keeps the resubscription in OnEnable from registering
            // CheckMovement twice.
            OnDisable();
            OnEnable();
        }
    }
    /// <summary>
    /// Flings a piece in a random horizontal direction with whole components from -5 to 4, since
    /// the int form of Random.Range excludes the maximum, then destroys it after half a second.
    /// Only the call for the last piece triggers Win.
    /// </summary>
    IEnumerator DeleteSkin(GameObject obj, bool LastSkin)
    {
        Vector3 direction = new Vector3(Random.Range(-5, 5), 0, Random.Range(-5, 5));
        float timertoDelete = 0f;
        obj.GetComponent<Rigidbody>().AddForce(direction, ForceMode.Impulse);
        while (timertoDelete < 0.5f)
        {
            timertoDelete += Time.deltaTime;
            yield return null;
        }
        Destroy(obj);
        if (LastSkin)
            Win();
    }
    /// <summary>
    /// A null target means the body was touched, so the first remaining piece is taken; otherwise
    /// the touched piece itself is taken. The Count == 1 test runs before RemoveAt, which marks the
    /// final piece.
    /// </summary>
    void RemoveSkin(GameObject target)
    {
        int index = 0;
        if (target != null)
        {
            index = pieceOfIngredient.IndexOf(target);
            // A piece already torn off is still flying until DeleteSkin destroys it.
            if (index < 0) return;
        }
        StartCoroutine(DeleteSkin(pieceOfIngredient[index], pieceOfIngredient.Count == 1));
        pieceOfIngredient.RemoveAt(index);
    }
    void CheckMovement()
    {
        // Ignores moves when nothing is hit, no model exists or every piece is already off.
        if (InputManager.Instance.RayTouch && currentIngredient && pieceOfIngredient.Count > 0)
        {
            if (InputManager.Instance.Hit.collider.gameObject == currentIngredient)
            {
                Timer += Time.deltaTime;
                // Timer grows by the frame time on each move over a valid target; when it reaches
                // the delay it resets and one piece comes off, so at the default each piece needs
                // 0.2 seconds of dragging.
                if (Timer >= DelayBeetweenPeel)
                {
                    Timer = 0;
                    RemoveSkin(null);
                }
            }
            else if (InputManager.Instance.Hit.collider.gameObject.tag == "Dotted")
            {
                Timer += Time.deltaTime;
                if (Timer >= DelayBeetweenPeel)
                {
                    Timer = 0;
                    RemoveSkin(InputManager.Instance.Hit.collider.gameObject);
                }
            }
        }
    }
    void Win()
    {
        Destroy(currentIngredient);
        StartCoroutine(PrintResult());
    }
    /// <summary>
    /// Replaces any previous model and its piece list, then spawns by ingredient name. Only Oignon
    /// is handled; any other name logs an error and counts as peeled.
    /// </summary>
    public void CreateIngredient()
    {
        if (currentIngredient)
        {
            Destroy(currentIngredient);
            pieceOfIngredient.Clear();
        }

        switch (Script_MiniGames.GetIngredient()[index].name)
        {
            case "Oignon":
                currentIngredient = Instantiate(prefab, Board.transform.position + Vector3.up, Quaternion.Euler(45, 0, 0));
                foreach (Transform child in currentIngredient.transform)
                {
                    pieceOfIngredient.Add(child.gameObject);
                }
                break;
            default:
                Debug.LogError("This ingredient is not implemented to Peel");
                Win();
                break;
        }
    }
    #endregion
    #region OnDisable
    void OnDisable()
    {
        InputManager.Instance.onTouchMoved -= CheckMovement;
    }
    #endregion
}
