/*
 * Runs the grating mini game. CreateIngredient spawns the model for the current ingredient above
 * the rasp. While the touch moves, the model follows the raycast hit point and sinks by rasp_coef,
 * which grows by mult_rasp on each move to a new point over a tagged surface. When rasp_coef
 * reaches the model's height scale, the ingredient is destroyed, the win text blinks, and the next
 * ingredient starts or the manager's Running flag is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaspManager : MonoBehaviour
{
    #region Data

    [SerializeField] private GameObject Board;
    [SerializeField] private GameObject rasp;
    private GameObject currentIngredient;
    private float mult_rasp = 0.0025f;

    /// <summary>
    /// Total depth grated so far, subtracted from the model's height position on each move.
    /// </summary>
    private float rasp_coef = 0f;
    #region EventData
    [Header("Prefabs")]
    [SerializeField] private GameObject prefab_Carrot;

    [Header("Canvas")]
    [SerializeField] private GameObject textWin;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    int index;
    /// <summary>
    /// Last grated hit point; a move that lands on the same point adds no depth.
    /// </summary>
    Vector3 oldcamPos = Vector3.zero;
    #endregion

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
        // index walks the manager's ingredient list; the restart below builds the next one through
        // CreateIngredient.
        index++;
        if (Script_MiniGames.GetIngredient().Count <= index)
        {
            // The next step starts again from its first ingredient.
            index = 0;
            Script_MiniGames.Running = false;
        }
        else
        {
            OnDisable();
            OnEnable();
        }
    }
    #endregion

    #region Enable
    void OnEnable()
    {
        CreateIngredient();
        InputManager.Instance.onTouchMoved += CheckIngredient;
        GameManager.Instance.EnableRaycastNow();
    }
    #endregion

    /// <summary>
    /// Unsubscribes at once, so further moves cannot grate the destroyed model or call Win again
    /// during the four-second result.
    /// </summary>
    void Win()
    {
        StartCoroutine(PrintResult());
        InputManager.Instance.onTouchMoved -= CheckIngredient;
        Destroy(currentIngredient);

    }
    void CheckIngredient()
    {
        var Point = InputManager.Instance.Hit.point;
        if (currentIngredient && InputManager.Instance.RayTouch)
        {
            // The model sits one unit above the hit point, lowered by the grated depth.
            currentIngredient.transform.position = new Vector3(Point.x, Point.y - rasp_coef, Point.z) + Vector3.up;
            if (InputManager.Instance.Hit.collider.gameObject.tag == "Dotted")
            {
                if (oldcamPos != Point)
                    rasp_coef += mult_rasp;
                // With a model of scale 1, mult_rasp is 0.0025, so 400 moves to distinct points
                // reach 1 and win.
                if (currentIngredient.transform.localScale.y <= rasp_coef)
                {
                    Win();
                }
                oldcamPos = Point;
            }
        }
    }

    public void CreateIngredient()
    {
        if (currentIngredient)
        {
            Destroy(currentIngredient);
        }
        // Each ingredient starts ungrated.
        rasp_coef = 0f;

        // Only Carrots has a model; any other name logs an error and is treated as grated.
        switch (Script_MiniGames.GetIngredient()[index].name)
        {
            case "Carrots":
                currentIngredient = Instantiate(prefab_Carrot, rasp.transform.position + Vector3.up * 1.3f, Quaternion.Euler(-30, 0, 30));
                // The base rate is scaled anew for each ingredient.
                mult_rasp = 0.0025f * currentIngredient.transform.localScale.x;
                currentIngredient.transform.Rotate(Vector3.back * 90);
                break;
            default:
                Debug.LogError("This ingredient is not implemented to Rasp : " + Script_MiniGames.GetIngredient()[index].name);
                Win();
                break;
        }
    }

    #region OnDisable
    void OnDisable()
    {
        InputManager.Instance.onTouchMoved -= CheckIngredient;
    }
    #endregion
}
