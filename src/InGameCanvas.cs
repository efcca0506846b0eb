/*
 * Opens and closes the slide-in book. DisplayBook shows or hides the background and runs the
 * MovingPanel's Appear or Disappear coroutine on this component, paired with GameManager's
 * DisableRaycast and EnableRaycastAtRelease. The other two handlers swap between the Game and
 * Potager scenes and advance the day.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameCanvas : MonoBehaviour
{
    [Header("Book panel")]
    [SerializeField]
    private RectTransform background;
    [SerializeField]
    private MovingPanel basePanel;

    public void DisplayBook(bool display)
    {
        // The coroutines run on this component, so stopping them here cancels a slide still in
        // progress before the opposite slide starts.
        StopAllCoroutines();
        if (display)
        {
            background.gameObject.SetActive(true);
            // Activating the panel first lets its Awake cache the RectTransform and start position
            // before Appear runs; on hiding, Disappear deactivates the panel itself once it
            // arrives.
            basePanel.gameObject.SetActive(true);
            StartCoroutine(basePanel.Appear());
            GameManager.Instance.DisableRaycast();
        }
        else
        {
            background.gameObject.SetActive(false);
            StartCoroutine(basePanel.Disappear());
            GameManager.Instance.EnableRaycastAtRelease();
        }
    }

    public void LoadPotager()
    {
        // In any scene other than these two, nothing is loaded.
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Potager");
        }
        else if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Potager")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        }
    }
    public void AddDay()
    {
        Stats.AddDay();
        GameManager.Instance.EnableRaycastAtRelease();
    }
}
