using UnityEngine;

/// <summary>
/// Singleton kept across scene loads; the manager of a garden loaded again replaces it in Awake.
/// </summary>
public class GardenManager : MonoBehaviour
{
    [SerializeField] private GardenCanvas canvas;
    public static GardenManager Instance { get; private set; }

    public int days;
    public bool isActive;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            // A garden loaded again brings its own canvas and plots, so its manager takes over from
            // the one kept since the last visit.
            Destroy(Instance.gameObject);
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// Sets the canvas flag and the manager flag together so both read as active.
    /// </summary>
    public void ActiveTrigger()
    {
        canvas.grainesIsActive = true;
        isActive = true;
    }
}
