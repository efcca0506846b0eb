/*
 * Swaps a Text between two authored strings whenever Stats raises OnLanguageChange. The handler is
 * added in Start and removed in OnDestroy. Until the first change event, the Text keeps the
 * content it was given in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour
{
    [SerializeField]
    private string frenchName = string.Empty;
    [SerializeField]
    private string englishName = string.Empty;

    private Text text;

    private void Awake()
    {
        // A Text is required on the same object; UpdateText writes through this cached reference.
        text = GetComponent<Text>();
    }

    private void Start()
    {
        Stats.OnLanguageChange += UpdateText;
    }

    private void OnDestroy()
    {
        Stats.OnLanguageChange -= UpdateText;
    }

    private void UpdateText()
    {
        switch (Stats.GetCurrentLanguage())
        {
            case Languages.French:
                text.text = frenchName;
                break;
            case Languages.English:
                text.text = englishName;
                break;
            // Any other language leaves the current text as it is.
            default:
                break;
        }
    }
}
