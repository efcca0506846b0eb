/*
 * Shows an OldInventory through a fixed row of slot buttons, one page at a time. Slot i on page p
 * shows inventory index i + slots.Length times p, and any index at or past capacity is drawn as
 * the empty ingredient at half scale. Paging and selection share this mapping. The detail panel
 * opens only for a non-empty slot and is hidden when the page changes or this panel is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OldInventoryPanel : MonoBehaviour
{
    [Header("Player inventory")]
    [SerializeField]
    private OldInventory inventory;

    [Header("Navigation")]
    [SerializeField]
    private Button upArrow;
    [SerializeField]
    private Button downArrow;

    [Header("Selection")]
    [SerializeField]
    private SelectedPanel selectedPanel;

    /// <summary>
    /// This is not bounded here; only the arrows' interactable states keep it in range.
    /// </summary>
    private int pageIndex = 0;

    [Header("Slots")]
    [SerializeField]
    private Button[] slots = new Button[6];

    private void Start()
    {
        UpdateSlotsDisplay();
    }

    private void OnDisable()
    {
        selectedPanel.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        UpdateSlotsDisplay();
    }

    private void UpdateSlotsDisplay()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            Ingredient item = DataBank.EmptyIngredient;
            // With 6 slots, slot 2 on page 1 reads index 8; at capacity 8 that index is out of
            // range, so the slot shows empty.
            if (i + slots.Length * pageIndex < inventory.GetCapacity())
            {
                item = inventory.GetItem(i + slots.Length * pageIndex);
            }
            RectTransform rt = slots[i].GetComponent<RectTransform>();
            if (item.Equals(DataBank.EmptyIngredient))
            {
                // The buttons are reused across pages, so empty slots shrink to half size and
                // filled ones return to full size on every refresh.
                rt.localScale = new Vector3(0.5f, 0.5f);
            }
            else
            {
                rt.localScale = Vector3.one;
            }
            slots[i].image.sprite = DataBank.Instance.GetIngredientSprite(item);
        }
    }

    public void UpPage()
    {
        // Each arrow press disables that arrow and enables the other, so the arrows alternate
        // between two adjacent pages, starting from their editor state.
        pageIndex--;
        upArrow.interactable = false;
        downArrow.interactable = true;
        UpdateSlotsDisplay();
        selectedPanel.gameObject.SetActive(false);
    }

    public void DownPage()
    {
        pageIndex++;
        upArrow.interactable = true;
        downArrow.interactable = false;
        UpdateSlotsDisplay();
        selectedPanel.gameObject.SetActive(false);
    }

    public void SelectItem(int index)
    {
        Ingredient item = DataBank.EmptyIngredient;
        // This must use the same mapping as UpdateSlotsDisplay, so the clicked slot describes the
        // item it shows.
        if (index + slots.Length * pageIndex < inventory.GetCapacity())
        {
            item = inventory.GetItem(index + slots.Length * pageIndex);
        }
        if (item.Equals(DataBank.EmptyIngredient))
        {
            selectedPanel.gameObject.SetActive(false);
        }
        else
        {
            selectedPanel.gameObject.SetActive(true);
            selectedPanel.DisplayIngredientInfo(item);
        }
    }
}
