using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisplayFPS : MonoBehaviour
{
    /// <summary>
    /// Objet texte.
    /// </summary>
    private Text text;
    /// <summary>
    /// Variable/Delta time.
    /// </summary>
    private float deltaTime;
    /// <summary>
    /// Variable pour frame par seconde(FPS).
    /// </summary>
    private int fps;

    /// <summary>
    /// Grabbed in Awake so the Text is ready before Start begins the coroutine.
    /// </summary>
    private void Awake()
    {
        // On récupère le texte.
        text = GetComponent<Text>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        // On appelle la coroutine.
        StartCoroutine(SetFPSText());
    }

    // Update is called once per frame
    private void Update()
    {
        // Represente l'intevalle de temps écoulé depuis la dernière update image par image (frame).
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    /// <summary>
    /// Coroutine qui fonctionne comme une méthode d'update pour les objets.
    /// </summary>
    /// <returns>IEnumerator.</returns>
    private IEnumerator SetFPSText()
    {
        // Runs until the component is disabled or destroyed; the counter refreshes every 0.25 s of
        // real time instead of every frame, so the digits stay readable.
        while (true)
        {
            // Affiche le FPS.
            fps = (int)(1f / deltaTime);

            text.text = "FPS : " + fps;

            // On attend 0.25 seconde.
            yield return new WaitForSecondsRealtime(0.25f); //pour corriger le problème avec le timescale
        }
    }
}
