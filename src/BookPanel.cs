/*
 * Switches the book between four pages so that exactly one is visible. Each public, parameterless
 * Display method activates its own panel and deactivates the other three. All four panel
 * references must be assigned, or every call throws.
 */
using UnityEngine;

public class BookPanel : MonoBehaviour
{
    [SerializeField]
    private RectTransform recipePanel;
    [SerializeField]
    private RectTransform menuPanel;
    [SerializeField]
    private RectTransform inventoryPanel;
    [SerializeField]
    private RectTransform mapPanel;

    private void OnEnable()
    {
        // This runs on every activation, not only the first, so reopening the book always lands on
        // the recipe page.
        DisplayRecipePanel();
    }

    public void DisplayRecipePanel()
    {
        recipePanel.gameObject.SetActive(true);
        menuPanel.gameObject.SetActive(false);
        inventoryPanel.gameObject.SetActive(false);
        mapPanel.gameObject.SetActive(false);
    }
    public void DisplayMenuPanel()
    {
        recipePanel.gameObject.SetActive(false);
        menuPanel.gameObject.SetActive(true);
        inventoryPanel.gameObject.SetActive(false);
        mapPanel.gameObject.SetActive(false);
    }
    public void DisplayInventoryPanel()
    {
        recipePanel.gameObject.SetActive(false);
        menuPanel.gameObject.SetActive(false);
        inventoryPanel.gameObject.SetActive(true);
        mapPanel.gameObject.SetActive(false);
    }
    public void DisplayMapPanel()
    {
        recipePanel.gameObject.SetActive(false);
        menuPanel.gameObject.SetActive(false);
        inventoryPanel.gameObject.SetActive(false);
        mapPanel.gameObject.SetActive(true);
    }
}
