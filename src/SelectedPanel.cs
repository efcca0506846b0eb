/*
 * Fills an ingredient detail card. The image, localised name and season icon come from the
 * ingredient and DataBank. The price, storage and crop lines are written in French or English
 * according to Stats' current language. OldInventoryPanel shows this card and calls
 * DisplayIngredientInfo for the selected item.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedPanel : MonoBehaviour
{
    [SerializeField]
    private Image    image        = null;
    [SerializeField]
    private Text     displayName  = null;
    [SerializeField]
    private Image    season       = null;
    [SerializeField]
    private Text     price        = null;
    [SerializeField]
    private Text     cold         = null;
    [SerializeField]
    private Text     cropTime     = null;

    /// <summary>
    /// Affiche les infos de l'ingrédient
    /// </summary>
    public void DisplayIngredientInfo(Ingredient ingredient)
    {
        Languages language = Stats.GetCurrentLanguage();
        image.sprite = DataBank.Instance.GetIngredientSprite(ingredient);
        // The Languages value is used as an array index, so displayedNames must list the names in
        // the enum's order.
        displayName.text = ingredient.displayedNames[(int)language];
        season.sprite = DataBank.Instance.GetSeasonSprite(ingredient.season);

        switch(language)
        {
            case Languages.French:
                price.text = "Prix : " + ingredient.price.ToString();
                // isCold picks the storage line. isCrop adds a grow-time line, so daysNeeded 3
                // gives "Cultivable en 3 jours"; otherwise the line is cleared so a previous
                // crop's text does not remain.
                if (ingredient.isCold)
                    cold.text = "Conserver au froid";
                else
                    cold.text = "Conserver à température ambiante";
                if (ingredient.isCrop)
                    cropTime.text = "Cultivable en " + ingredient.daysNeeded + " jours";
                else
                    cropTime.text = string.Empty;
                break;

            case Languages.English:
                price.text = "Price : " + ingredient.price.ToString();
                if (ingredient.isCold)
                    cold.text = "Store in cold place";
                else
                    cold.text = "Store at room temperature";
                if (ingredient.isCrop)
                    cropTime.text = "Cultivable in " + ingredient.daysNeeded + " days";
                else
                    cropTime.text = string.Empty;
                break;

            default:
                // By this point the image, name and season already show the new ingredient, but
                // the price, storage and crop texts keep the previous ingredient's values.
                Debug.LogError("Unknow language : " + language);
                break;
        }
    }
}
