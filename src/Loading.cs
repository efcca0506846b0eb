/*
 * Loads the configured scene asynchronously from Start but holds its activation until loading
 * reaches 0.9 and DataBank reports both data sets finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    [SerializeField] string sceneName = string.Empty;

    void Start()
    {
        StartCoroutine(LoadScene(sceneName));
    }

    IEnumerator LoadScene(string name)
    {
        AsyncOperation AO = SceneManager.LoadSceneAsync(name);
        AO.allowSceneActivation = false;


        while(!AO.isDone)
        {
            // While activation is held, Unity stops progress at 0.9, so this value marks the scene
            // as ready. The check repeats once per frame.
            if(AO.progress >= 0.9f && DataBank.Instance.isIngregientLoadingFinish && DataBank.Instance.isRecipeLoadingFinish)
            {
                AO.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
