/*
 * Keeps one persistent GameManager that holds the main camera and the object tagged Player,
 * refreshing both on every scene load. It also holds a flag that controls whether InputManager
 * raycasts into the world.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    private Camera mainCamera;
    private GameObject player;
    private bool allowRaycast = true;

    public static GameManager Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            // A duplicate destroys itself and returns before it subscribes to sceneLoaded.
            Destroy(gameObject);
            return;
        }
        
        SceneManager.sceneLoaded += OnLoadingScene;
        mainCamera = Camera.main;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLoadingScene;
    }

    public Camera MainCamera
    {
        get { return mainCamera; }
    }

    public GameObject Player
    {
        get { return player; }
    }


    /// <summary>
    /// InputManager checks this every frame before it raycasts.
    /// </summary>
    public bool IsWorldRaycast()
    {
        return allowRaycast;
    }    

    private void OnLoadingScene(Scene scene, LoadSceneMode mode)
    {
        mainCamera = Camera.main;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// A one-shot handler that unsubscribes itself, so EnableRaycastAtRelease turns raycasts back
    /// on at the next touch release only.
    /// </summary>
    private void AddOnTouch()
    {
        allowRaycast = true;
        InputManager.Instance.onTouchEnd -= AddOnTouch;
    }

    public void EnableRaycastAtRelease()
    {
        InputManager.Instance.onTouchEnd += AddOnTouch;
    }

    public void EnableRaycastNow()
    {
        allowRaycast = true;
    }

    public void DisableRaycast()
    {
        allowRaycast = false;
    }

}
