/*
 * Loads the scene named LoadingMenu as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{

    private void Start()
    {
        SceneManager.LoadScene("LoadingMenu");
    }
}
