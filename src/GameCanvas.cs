/*
 * Runs the persistent in-game HUD. One instance survives scene loads, refreshes the play clock and
 * money each frame, and toggles the pause, confirm-to-menu, recipe and client panels from button
 * calls. Pause also sets Time.timeScale. The toggles pair with GameManager's DisableRaycast when
 * gameplay is covered and EnableRaycastAtRelease when it returns. Each panel has its own bool, so
 * panel state here follows button presses, not other code that may show or hide the panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCanvas : MonoBehaviour
{
    public static GameCanvas Instance
    {
        get;
        private set;
    }

    [Header("Panels")]
    [SerializeField]
    private GameObject pausePanel;
    [SerializeField]
    private GameObject gamePanel;
    [SerializeField]
    private GameObject validatePanel;
    [SerializeField]
    private GameObject recipePanel;
    [SerializeField]
    private GameObject clientPanel;
    [SerializeField]
    public Text timeInGame;
    [SerializeField]
    private Text cashMoney;
    [SerializeField]
    private Text debug;
    [SerializeField]
    private Image debugImage;

    /// <summary>
    /// Every flag starts false, so the first press of each button opens its panel or pauses.
    /// </summary>
    bool pause;
    bool isValidate;
    bool isYes;
    bool isNo;
    bool receipeIsActive;
    bool clientPanelIsActive;
    bool invIsOpen;

    void Awake()
    {
        // The first instance claims Instance and is kept across scene loads. A copy found in a
        // later scene, for example after LoadKitchenGarden, destroys its own GameObject, leaving
        // the first HUD in place.
        if (Instance == null )
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if(Instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        DrawTime();
        CashMoney();
    }

    public void Pause()
    {
        pause = !pause;
        if(pause)
        {
            // Freezing timeScale stops motion driven by scaled time, while DrawTime reads unscaled
            // time and keeps counting.
            Time.timeScale = 0;
            GameManager.Instance.DisableRaycast();
            pausePanel.SetActive(pause);
            gamePanel.SetActive(!pause);
            // Only pausing hides the recipe panel; unpausing does not show it again, so it stays
            // closed until the recipe button opens it.
            recipePanel.SetActive(!pause);
            receipeIsActive = false;
        }
        else
        {
            Time.timeScale = 1;
            GameManager.Instance.EnableRaycastAtRelease();
            pausePanel.SetActive(pause);
            gamePanel.SetActive(!pause);
        }
    }

    public void DrawTime()
    {
        // The cast applies before the division, so both lines use integer math: 125.7 s becomes
        // 125, which is 2 minutes and 5 seconds and shows as "2 : 05 ".
        int minutes = (int)Time.unscaledTime / 60;
        int seconds = (int)Time.unscaledTime % 60;
        timeInGame.text = string.Format("{0:0} : {1:00} ", minutes, seconds);
    }

    public void LoadMenu()
    {
        Debug.Log("Load Menu");
        // The first press swaps the pause panel for the confirm panel, and a second press swaps
        // them back.
        isValidate = !isValidate;
        if(isValidate)
        {
            pausePanel.SetActive(!isValidate);
            validatePanel.SetActive(isValidate);
        }
        else
        {
            pausePanel.SetActive(!isValidate);
            validatePanel.SetActive(isValidate);
        }
    }

    public void Yes()
    {
        // The flags are reset once the confirm panel is closed, so every call acts.
        isYes = !isYes;
        if(isYes)
        {
            pausePanel.SetActive(!isYes);
            validatePanel.SetActive(!isYes);
            // Hides the game panel along with both dialogs, so none of these three panels is left
            // visible.
            gamePanel.SetActive(!isYes);
            Debug.Log("YES");
            isYes = false;
            isValidate = false;
        }
    }

    public void No()
    {
        // Same as Yes: back on the pause panel, the next Menu press asks again.
        isNo = !isNo;
        if(isNo)
        {
            validatePanel.SetActive(!isNo);
            // isNo is true at this point, so the pause panel is shown again.
            pausePanel.SetActive(isNo);
            isNo = false;
            isValidate = false;
        }
    }

    public void LoadKitchenGarden()
    {
        // The scene must be in the build settings under exactly this name.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Potager");
    }

    public void CheckInventory()
    {
        invIsOpen = !invIsOpen;
        GameManager.Instance.EnableRaycastAtRelease();
    }

    public void CurrentReceipe()
    {
        // Pause clears this flag, so after unpausing, the next press opens the recipe panel
        // instead of closing it.
        receipeIsActive = !receipeIsActive;
        if(receipeIsActive)
        {
            recipePanel.SetActive(true);
        }
        else
        {
            recipePanel.SetActive(false);
        }
        GameManager.Instance.EnableRaycastAtRelease();
    }

    public void ClientPanel()
    {
        clientPanelIsActive = !clientPanelIsActive;
        clientPanel.SetActive(clientPanelIsActive);
        GameManager.Instance.EnableRaycastAtRelease();
    }
    
    public void CashMoney()
    {
        // Shows the player's wallet, rewritten every frame; a scene with no wallet keeps the last amount.
        Wallet wallet = GameManager.Instance.Player ? GameManager.Instance.Player.GetComponent<Wallet>() : null;
        if (wallet) cashMoney.text = "$ " + wallet.GetMoney();
    }
}
