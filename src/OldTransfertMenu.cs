/*
 * Runs a drag-and-drop transfer screen between a stock OldInventory and the player's OldInventory,
 * charging through the player's Wallet when the stock is a shop. OnEnable builds at most six slot
 * objects per side, in rows of three. RefreshSlots maps visible slot i to inventory index i plus
 * three times the current row and redraws sprites, prices and money. Pressing a filled slot lifts
 * its item into placeholder; releasing places, swaps or trades it at the slot under the pointer,
 * or returns it to formerSlot. OnDisable returns a held item and destroys everything OnEnable
 * built.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class OldTransfertMenu : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [Header("Empty slot prefab")]
    [SerializeField] GameObject slotPrefab;

    [Header("Grid layouts")]
    [SerializeField] GridLayoutGroup stockGrid;
    [SerializeField] GridLayoutGroup playerGrid;

    [Header("Left scroll buttons")]
    [SerializeField] Button topLeftBtn;
    [SerializeField] Button botLeftBtn;

    [Header("Right scroll buttons")]
    [SerializeField] Button topRightBtn;
    [SerializeField] Button botRightBtn;

    [Header("Money text")]
    [SerializeField] Text moneyText;

    /// <summary>
    /// Must be assigned before the object is enabled, because OnEnable reads its capacity and shop
    /// flag at once.
    /// </summary>
    [HideInInspector] public OldInventory stockInventory;
    /// <summary>
    /// Fetched from GameManager's player only on the first enable and kept afterwards.
    /// </summary>
    OldInventory playerInventory;
    Wallet wallet;

    /// <summary>
    /// A copy of the slot prefab, shown under the pointer while an item is held.
    /// </summary>
    GameObject placeholderSprite;
    /// <summary>
    /// The slot the held item came from; it gets the item back when a drop is refused.
    /// </summary>
    OldItemSlot formerSlot;
    GraphicRaycaster graphicRaycaster;

    /// <summary>
    /// The held ingredient; EmptyIngredient means nothing is held.
    /// </summary>
    Ingredient placeholder = DataBank.EmptyIngredient;
    List<GameObject> stockSlots = new List<GameObject>();
    List<GameObject> playerSlots = new List<GameObject>();

    /// <summary>
    /// Six slots are visible per side in rows of three, so one scroll step shifts the visible
    /// indices by three.
    /// </summary>
    int maxGridSize = 6;
    int gridWidth = 3;

    /// <summary>
    /// Top visible row of each grid, counted from 0.
    /// </summary>
    int currentLineLeft;
    int currentLineRight;

    void Awake()
    {
        graphicRaycaster = GetComponent<GraphicRaycaster>();
    }

    void Update()
    {
        if (!placeholder.Equals(DataBank.EmptyIngredient))
        {
            placeholderSprite.transform.position = Input.mousePosition;
        }
    }

    void OnEnable()
    {
        #region Initialization
        // The copy loses its OldItemSlot so it never counts as a slot, and its first child, which
        // RefreshSlots shows only for shop prices, is hidden.
        placeholderSprite = Instantiate(slotPrefab, transform);
        Destroy(placeholderSprite.GetComponent<OldItemSlot>());
        placeholderSprite.transform.GetChild(0).gameObject.SetActive(false);
        placeholder = DataBank.EmptyIngredient;
        placeholderSprite.SetActive(false);

        wallet = GameObject.FindGameObjectWithTag("Player").GetComponent<Wallet>();

        if (this.playerInventory == null)
        {
            playerInventory = GameManager.Instance.Player.GetComponent<OldInventory>();
        }
        #endregion

        #region Stock display
        // A stock that fits in six slots gets one slot object per entry and no downward scrolling.
        // For example, capacity 4 gives four slots, while capacity 9 gives six slots and an active
        // down button.
        if (stockInventory.GetCapacity() <= maxGridSize)
        {
            for (int i = 0; i < stockInventory.GetCapacity(); i++)
            {
                var g = Instantiate(slotPrefab, stockGrid.transform);
                stockSlots.Add(g);

                g.GetComponent<OldItemSlot>().SetItemInfo(new OldItemInfo(stockInventory, i));

                // The first child is hidden unless the stock is a shop.
                if (!stockInventory.GetIsShop())
                {
                    g.transform.GetChild(0).gameObject.SetActive(false);
                }
            }

            botLeftBtn.interactable = false;
        }
        else
        {
            for (int i = 0; i < maxGridSize; i++)
            {
                var g = Instantiate(slotPrefab, stockGrid.transform);
                stockSlots.Add(g);

                g.GetComponent<OldItemSlot>().SetItemInfo(new OldItemInfo(stockInventory, i));

                if (!stockInventory.GetIsShop())
                {
                    g.transform.GetChild(0).gameObject.SetActive(false);
                }
            }

            botLeftBtn.interactable = true;
        }
        #endregion

        #region Player display
        // The player side uses the same layout, and its label visibility also follows the stock's
        // shop flag.
        if (playerInventory.GetCapacity() <= maxGridSize)
        {
            for (int i = 0; i < playerInventory.GetCapacity(); i++)
            {
                var g = Instantiate(slotPrefab, playerGrid.transform);
                playerSlots.Add(g);

                g.GetComponent<OldItemSlot>().SetItemInfo(new OldItemInfo(playerInventory, i));

                if(!stockInventory.GetIsShop())
                {
                    g.transform.GetChild(0).gameObject.SetActive(false);
                }
            }

            botRightBtn.interactable = false;
        }
        else
        {
            for (int i = 0; i < maxGridSize; i++)
            {
                var g = Instantiate(slotPrefab, playerGrid.transform);
                playerSlots.Add(g);

                g.GetComponent<OldItemSlot>().SetItemInfo(new OldItemInfo(playerInventory, i));

                if (!stockInventory.GetIsShop())
                {
                    g.transform.GetChild(0).gameObject.SetActive(false);
                }
            }

            botRightBtn.interactable = true;
        }
        #endregion

        // Both grids start at row 0, so the up buttons start disabled.
        topLeftBtn.interactable = false;
        topRightBtn.interactable = false;
        currentLineLeft = 0;
        currentLineRight = 0;

        RefreshSlots();
    }

    void OnDisable()
    {
        // An item still held goes back to the slot it came from.
        if (!placeholder.Equals(DataBank.EmptyIngredient))
        {
            formerSlot.SetItem(placeholder);
        }
        Destroy(placeholderSprite);
        Time.timeScale = 1;

        GameManager.Instance.EnableRaycastAtRelease();

        // Slot objects are destroyed and the lists cleared so the next OnEnable builds a fresh set
        // instead of adding to this one.
        foreach(GameObject g in stockSlots)
        {
            Destroy(g);
        }
        stockSlots.Clear();

        foreach(GameObject g in playerSlots)
        {
            Destroy(g);
        }
        playerSlots.Clear();
    }

    public void ScrollUpLeft()
    {
        // Only moves above row 0; reaching row 0 disables the up button, and any step up makes
        // scrolling down possible again.
        if(currentLineLeft > 0)
        {
            currentLineLeft--;
            if(currentLineLeft == 0)
            {
                topLeftBtn.interactable = false;
            }
            botLeftBtn.interactable = true;

            RefreshSlots();
        }
    }

    public void ScrollDownLeft()
    {
        // Scrolls while the grid does not yet show the last slot; with capacity 9, width 3 and 6
        // slots shown, line 1 shows slots 3 to 8 and is the last.
        if ((currentLineLeft * gridWidth) + maxGridSize < stockInventory.GetCapacity())
        {
            currentLineLeft++;

            if ((currentLineLeft * gridWidth) + maxGridSize >= stockInventory.GetCapacity())
            {
                botLeftBtn.interactable = false;
            }
            topLeftBtn.interactable = true;

            RefreshSlots();
        }
    }

    public void ScrollUpRight()
    {
        // Same rule as ScrollUpLeft, applied to the player grid.
        if (currentLineRight > 0)
        {
            currentLineRight--;
            if (currentLineRight == 0)
            {
                topRightBtn.interactable = false;
            }
            botRightBtn.interactable = true;

            RefreshSlots();
        }
    }

    public void ScrollDownRight()
    {
        // Same rule as the stock side, using the player's capacity. Capacity 7 allows one step, to
        // row 1, which shows indices 3 to 6 and hides the last two slot images.
        if ((currentLineRight * gridWidth) + maxGridSize < playerInventory.GetCapacity())
        {
            currentLineRight++;

            if ((currentLineRight * gridWidth) + maxGridSize >= playerInventory.GetCapacity())
            {
                botRightBtn.interactable = false;
            }
            topRightBtn.interactable = true;

            RefreshSlots();
        }
    }

    void RefreshSlots()
    {
        // Visible slot i shows index j; at row 1, slot 0 shows index 3. Stock slots past the
        // capacity are deactivated.
        for(int i = 0; i < stockSlots.Count; i++)
        {
            int j = i + currentLineLeft * gridWidth;
            if (j < stockInventory.GetCapacity())
            {
                if (!stockSlots[i].activeSelf)
                {
                    stockSlots[i].SetActive(true);
                }

                stockSlots[i].GetComponent<Image>().enabled = true;
                stockSlots[i].GetComponent<OldItemSlot>().GetInfo().index = j;

                // A filled stock slot shows its sprite; in a shop, its price turns black when the
                // wallet can pay it and red otherwise.
                if(!stockInventory[j].Equals(DataBank.EmptyIngredient))
                {
                    stockSlots[i].GetComponent<Image>().sprite = DataBank.Instance.GetIngredientSprite(stockInventory[j]);

                    if(stockInventory.GetIsShop())
                    {
                        if(!stockSlots[i].transform.GetChild(0).gameObject.activeSelf)
                        {
                            stockSlots[i].transform.GetChild(0).gameObject.SetActive(true);
                        }
                        stockSlots[i].GetComponentInChildren<Text>().text = "$" + stockInventory[j].price.ToString();

                        if (wallet.CanBuy(stockInventory[j].price))
                        {
                            stockSlots[i].GetComponentInChildren<Text>().color = Color.black;
                        }
                        else
                        {
                            stockSlots[i].GetComponentInChildren<Text>().color = Color.red;
                        }
                    }
                }
                else
                {
                    // An empty stock slot shows the Fridge icon and hides its price label.
                    stockSlots[i].GetComponent<Image>().sprite = DataBank.Instance.GetEmptySprite(EmptyType.Fridge);

                    stockSlots[i].transform.GetChild(0).gameObject.SetActive(false);
                }

                // Each visible slot gets a new OldItemInfo with the absolute index j, which the
                // pointer handlers read directly.
                var inf = new OldItemInfo(stockInventory, j);
                stockSlots[i].GetComponent<OldItemSlot>().SetItemInfo(inf);
            }
            else
            {
                Debug.Log(i.ToString() + maxGridSize.ToString());
                stockSlots[i].SetActive(false);
            }
        }

        for (int i = 0; i < playerSlots.Count; i++)
        {
            int j = i + currentLineRight * gridWidth;
            if (j < playerInventory.GetCapacity())
            {
                // Player slots past the capacity stay active, and only their image is disabled.
                playerSlots[i].GetComponent<Image>().enabled = true;
                playerSlots[i].GetComponent<OldItemSlot>().GetInfo().index = j;

                if (!playerInventory[j].Equals(DataBank.EmptyIngredient))
                {
                    playerSlots[i].GetComponent<Image>().sprite = DataBank.Instance.GetIngredientSprite(playerInventory[j]);

                    if (stockInventory.GetIsShop())
                    {
                        if (!playerSlots[i].transform.GetChild(0).gameObject.activeSelf)
                        {
                            playerSlots[i].transform.GetChild(0).gameObject.SetActive(true);
                        }
                        playerSlots[i].GetComponentInChildren<Text>().text = "$" + playerInventory[j].price.ToString();
                    }
                }
                else
                {
                    // An empty player slot shows the Inventory icon.
                    playerSlots[i].GetComponent<Image>().sprite = DataBank.Instance.GetEmptySprite(EmptyType.Inventory);

                    playerSlots[i].transform.GetChild(0).gameObject.SetActive(false);
                }

                    var inf = new OldItemInfo(playerInventory, j);
                playerSlots[i].GetComponent<OldItemSlot>().SetItemInfo(inf);
            }
            else
            {
                playerSlots[i].GetComponent<Image>().enabled = false;
            }
        }

        moneyText.text = "$ " + wallet.GetMoney();
    }

    int GetInfoIndexByInventory(OldItemSlot slot)
    {
        // Adds the row offset of the grid that owns the slot's inventory to its stored index; a
        // slot of neither inventory keeps its index.
        OldItemInfo info = slot.GetInfo();
        int index = info.index;
        if (info.inventory.Equals(stockInventory))
        {
            index += currentLineLeft * gridWidth;
        }
        else if (info.inventory.Equals(playerInventory))
        {
            index += currentLineRight * gridWidth;
        }

        return index;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OldItemSlot slot = eventData.pointerPressRaycast.gameObject.GetComponent<OldItemSlot>();
        if(slot != null)
        {
            // Acts only when nothing is held and the pressed slot has an item. The item is copied,
            // removed from its slot, and the grid refreshed so the slot shows empty before the
            // drag sprite appears.
            if (placeholder.Equals(DataBank.EmptyIngredient))
            {
                if (!slot.GetInfo().inventory[slot.GetInfo().index].Equals(DataBank.EmptyIngredient))
                {
                    placeholder = slot.GetInfo().inventory[slot.GetInfo().index];

                    formerSlot = slot;
                    slot.RemoveItem();

                    RefreshSlots();

                    placeholderSprite.SetActive(true);
                    placeholderSprite.GetComponent<Image>().sprite = DataBank.Instance.GetIngredientSprite(placeholder);
                }
            }
        } 
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The drag copy is hidden before the raycast so that the first hit is what lies under the
        // pointer.
        placeholderSprite.SetActive(false);
        List<RaycastResult> results = new List<RaycastResult>();
        graphicRaycaster.Raycast(eventData, results);
        OldItemSlot slot = results.Count > 0 ? results[0].gameObject.GetComponent<OldItemSlot>() : null;

        if (slot != null && (!placeholder.Equals(DataBank.EmptyIngredient)))
        {
            OldItemInfo info = slot.GetInfo();
            OldItemInfo formerInfo = formerSlot.GetInfo();
            bool isDropped = false;

            // The target inventory accepts the item if it is unrestricted or its cold flag matches
            // the item's.
            if (info.inventory.GetIsCold() == placeholder.isCold || !info.inventory.GetIsRestricted())
            {
                // The target's current item must be able to go back to the source inventory: the
                // target slot is empty, the source is unrestricted, or the cold flags match.
                if (info.inventory[info.index].isCold == formerInfo.inventory.GetIsCold()
                    || !formerInfo.inventory.GetIsRestricted()
                    || info.inventory[info.index].Equals(DataBank.EmptyIngredient))
                {
                    // Moves within one inventory or with a stock that is no shop are free. Otherwise
                    // the net cost is checked:
                    // buying a 5 item while swapping back a 2 item costs 3, and selling a 5 item
                    // for an empty slot is -5, which always passes.
                    if(formerInfo.inventory == info.inventory || !stockInventory.GetIsShop() ||
                        wallet.CanBuy((formerInfo.inventory == stockInventory) ?
                            placeholder.price - info.inventory[info.index].price :
                            info.inventory[info.index].price - placeholder.price))
                    {
                        // The amount checked above is removed from the wallet. When it is
                        // negative, RemoveMoney adds money, so selling a 5 item onto an empty
                        // stock slot raises the wallet by 5.
                        if (stockInventory.GetIsShop() && formerInfo.inventory != info.inventory)
                        {
                            if (formerInfo.inventory == stockInventory)
                            {
                                wallet.RemoveMoney(placeholder.price - info.inventory[info.index].price);
                            }
                            else
                            {
                                wallet.RemoveMoney(info.inventory[info.index].price - placeholder.price);
                            }
                        }

                        // When SetItem reports false, the target's item moves to the source slot
                        // before the held item is placed.
                        if (!slot.SetItem(placeholder))
                        {
                            formerSlot.SetItem(slot.RemoveItem());
                            slot.SetItem(placeholder);
                        }
                        isDropped = true;
                    }
                }
            }

            // A drop refused by the cold or money rules puts the item back where it came from.
            if(!isDropped && formerSlot != null)
            {
                formerSlot.SetItem(placeholder);
            }
        }
        else if (formerSlot != null)
        {
            // Releasing the pointer anywhere but over a slot also returns the item to its source
            // slot.
            formerSlot.SetItem(placeholder);
        }

        // Clearing the held item stops Update from moving the drag sprite and lets the next press
        // lift a new item.
        placeholderSprite.GetComponent<Image>().sprite = null;
        placeholder = DataBank.EmptyIngredient;
        RefreshSlots();
    }
}
