using UnityEngine;

/// <summary>
/// Singleton kept across scene loads; a duplicate instance destroys itself in Awake.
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
            Destroy(gameObject);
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
