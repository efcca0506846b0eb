using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grating mini-game: the ingredient follows the touch and sinks a little each time it moves over
/// the grater, winning once it has sunk by its own height.
/// </summary>
public class RaspManager : MonoBehaviour
{
    #region Data

    [SerializeField] private GameObject Board;
    [SerializeField] private GameObject rasp;
    private GameObject currentIngredient;
    /// <summary>
    /// Depth lost per moved frame; CreateIngredient scales it by the ingredient's x scale.
    /// </summary>
    private float mult_rasp = 0.0025f;

    /// <summary>
    /// Total depth grated so far, subtracted from the touch height.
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
        index++;
        if (Script_MiniGames.GetIngredient().Count <= index)
            Script_MiniGames.Running = false;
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
        // index is reset after CreateIngredient, which therefore always builds from the first
        // entry.
        index = 0;
        InputManager.Instance.onTouchMoved += CheckIngredient;
        // Raycasts every frame so the ingredient can follow the finger while it moves.
        GameManager.Instance.EnableRaycastNow();
    }
    #endregion

    void Win()
    {
        StartCoroutine(PrintResult());
        // Unsubscribing stops further grating once the win is reached.
        InputManager.Instance.onTouchMoved -= CheckIngredient;
        Destroy(currentIngredient);

    }
    void CheckIngredient()
    {
        var Point = InputManager.Instance.Hit.point;
        currentIngredient.transform.position = new Vector3(Point.x, Point.y - rasp_coef, Point.z) + Vector3.up;
        if (currentIngredient && InputManager.Instance.RayTouch)
        {
            if (InputManager.Instance.Hit.collider.gameObject.tag == "Dotted")
            {
                // Grating only happens when the touch point has moved since the last frame.
                if (oldcamPos != Point)
                    rasp_coef += mult_rasp;
                // Win once the grated depth reaches the ingredient's y scale.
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

        switch (Script_MiniGames.GetIngredient()[index].name)
        {
            case "Carrots":
                currentIngredient = Instantiate(prefab_Carrot, rasp.transform.position + Vector3.up * 1.3f, Quaternion.Euler(-30, 0, 30));
                // mult_rasp is multiplied again on each creation, so it shrinks further with every
                // ingredient.
                mult_rasp = mult_rasp * currentIngredient.transform.localScale.x;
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
