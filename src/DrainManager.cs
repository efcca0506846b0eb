/*
 * Runs a draining mini game. Each vertical swipe that is long enough lowers a target value by 0.1,
 * and Update tilts the pot around a pivot toward that target while showing a soup sprite beside
 * it. Once the target reaches -0.5 and the pot has caught up, the win text blinks and Running on
 * MiniGamesManager is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DrainManager : MonoBehaviour
{
    [Header("Objects")]
    [SerializeField] private GameObject Cooking_Pot;
    [SerializeField] private Transform Pivot;
    [SerializeField] private GameObject Sprite_Soupe;

    [Header("Canvas")]
    [SerializeField] private GameObject TextWin;

    [Header("Scripts")]
    [SerializeField] private MiniGamesManager Script_MiniGames;

    [Header("Data")]
    [SerializeField] private float speed;
    [SerializeField] private float minSizeSlide = 3f;

    private float currentRotation;
    /// <summary>
    /// Five accepted swipes of 0.1 take currentRotation from 0 to this goal, subject to float
    /// rounding.
    /// </summary>
    private float Goal = -.5f;
    private float size;

    private bool isRunning;

    private void OnEnable()
    {
        Cooking_Pot.transform.rotation=Quaternion.Euler(-90, 0, 0);
        currentRotation = 0;
        InputManager.Instance.onTouchEnd += CheckSize;
        InputManager.Instance.onTouchMoved += CheckSlide;
        isRunning = true;
    }

    private void CheckSlide()
    {
        // Measured only while the pointer's raycast hits something; the distance is in screen
        // pixels.
        if (InputManager.Instance.RayTouch)
            size = Vector3.Distance(InputManager.Instance.StartPosition, InputManager.Instance.EndPosition);
    }

    private void CheckSize()
    {
        if (size >= minSizeSlide && currentRotation > Goal && InputManager.Instance.Slide==SlideDirection.Vertical)
        {
            currentRotation -= .1f;
            Sprite_Soupe.transform.position -= Vector3.right * 0.1f;
        }
        // Cleared after every release so the next swipe is measured on its own.
        size = 0;
    }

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
        Script_MiniGames.Running = false;
    }

    private void Win()
    {
        // Cleared first so that Update stops calling Win and the coroutine starts only once.
        isRunning = false;
        StartCoroutine(PrintResult(TextWin));
    }
    // Update is called once per frame
    private void Update()
    {
        if (isRunning)
        {
            // Compares the y component of the pot's rotation quaternion with the target. While it
            // is above the target, the pot keeps turning around the pivot's z axis at speed
            // degrees per second.
            if (Cooking_Pot.transform.rotation.y > currentRotation)
            {
                Cooking_Pot.transform.RotateAround(Pivot.position, Vector3.forward, Time.deltaTime * speed);
                // The sprite sits 2 + currentRotation to the left of the pot and currentRotation
                // up; at -0.2, that is 1.8 left and 0.2 down.
                Sprite_Soupe.transform.position = Cooking_Pot.transform.position - Vector3.right * (2 + currentRotation) + Vector3.up * (currentRotation);
                Sprite_Soupe.SetActive(true);
            }
            else
            {
                Sprite_Soupe.SetActive(false);
                if (currentRotation <= Goal)
                    Win();
            }
        }
    }

    private void OnDisable()
    {
        InputManager.Instance.onTouchEnd -= CheckSize;
        InputManager.Instance.onTouchMoved -= CheckSlide;
    }
}
