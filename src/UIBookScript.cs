/*
 * Builds five French recipe pages in Awake and shows the one picked by index. The Load methods
 * only store the index. While the index is 0 or more, Update copies that recipe's name, ingredient
 * header, steps and preparation line into the Text fields on every frame. Recipes are structs
 * stored in an array, so each frame passes a copy of the chosen entry to ChangeBookRecipe.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIBookScript  : MonoBehaviour
{
    /// <summary>
    /// BookRecipe is a value type; Awake assigns fields directly on array elements, which edits the
    /// stored entries in place, not copies.
    /// </summary>
    struct BookRecipe
    {
        public int              stepsNumber;
        public int              ingrediantNumber;
        public string           preparationString;
        public string           recipeName;
        public Sprite           recipeSprite;
        public string           stepsStrings;
        public string           ingrediantsStrings;
    }
    /// <summary>
    /// Awake fills this with one entry per name in recipeNames, in the same order, so index i holds
    /// the dish named at recipeNames[i].
    /// </summary>
    BookRecipe[] recipes = null;

    [SerializeField]
    private Text recipeName;
    [SerializeField]
    private Text preparationGuide;
    [SerializeField]
    private Text ingrediants;
    [SerializeField]
    private Text steps;
    [SerializeField]
    private Image image;
    
    /// <summary>
    /// -1 shows nothing, and 0 to 4 pick a recipe; a value above 4 would index past the five-entry
    /// array in Update. Because the field is serialized, it can be preset in the inspector so a
    /// recipe shows from the first frame.
    /// </summary>
    [SerializeField]
    private int choosenRecipe = -1;
    string[] recipeNames       = null;

    private void Awake()
    {
        // Both arrays are sized to five, and the Load methods and Update rely on exactly that
        // count.
        recipeNames        = new string[5];

        recipeNames[0] = "Salade De Tomates à l'échalotte";
        recipeNames[1] = "Salade De Fruits Aux Epices";
        recipeNames[2] = "Tarte Aux Legumes Du Soleil";
        recipeNames[3] = "Gaspacho De Legumes";
        recipeNames[4] = "Cake Aux Legumes Et Colis De Tomates";

        recipes                 = new BookRecipe[5];

        // Sets the fields every recipe shares: counts of 5, the same ingredient header and the
        // same preparation summary. Only the step text set below differs between recipes.
        for(int i = 0 ; i < 5 ; i++)
        {
            recipes[i].ingrediantNumber     = 5;
            recipes[i].stepsNumber          = 5;

            // Only a header line; no ingredient list follows it, so the ingredient Text shows just
            // this word for every recipe.
            recipes[i].ingrediantsStrings    = "Ingrediants\n";
            recipes[i].recipeName            = recipeNames[i];
            recipes[i].preparationString    = "Cook for : 6 peoples | Cuisson Time : 30 minutes | Preparation Time : 1 hour | Difficulty : easy  Calories : 126 cal";
        }

        // Each recipe's steps form one string with newlines inside. stepsNumber is never read when
        // displaying, so the text alone decides how many steps appear; recipe 1 shows four blocks
        // and recipe 3 shows two.
        recipes[0].stepsStrings = "Etape 1:\n Couper les tomates en rondelle au dessus d'un saladier afin de recueillir leur jus.\n" + 
                                   "Etape2\n Emincer les échalotes et les ajouter au saladier.\n" + 
                                   "Etape3\nAssaisonner avec l'huile d'olive, le sel, le poivre et la ciboulette coupée finement.\n" +
                                   "Etape4\n Laisser reposer, couvert d'un torchon propre, avant de servir (1/2 heure - 1 heure), A L'EXTERIEUR !!! surtout pas au frigo !\n" + 
                                   "Etape5\n Servir avec un bon pain pour pouvoir saucer !!";

        recipes[1].stepsStrings = "Etape 1:\n Portez à ébullition l'eau et le sucre. Ajoutez tous les autres ingrédients et laissez frémir à tout petits bouillons pendant dix minutes.\n" +
                                   "Etape 2:\n Pendant ce temps, pelez et découpez les fruits à votre goût.\n" + 
                                   "Etape 3:\n Quand les dix minutes sont passées, laissez tiédir le sirop et versez-le sur les fruits.\n" +
                                   "Etape 4:\n Mettez le tout au frais pendant une bonne heure, servez frais mais pas trop.";

        recipes[2].stepsStrings = "Etape 1:\nLaver et couper aubergine et courgettes en dés sans les éplucher, puis les faire revenir dans une poêle à l'huile d'olive.\n" + 
                                   "Etape 2:\n A mi-cuisson (les légumes ont commencé à perdre leur eau), ajouter les tomates lavées et coupées en rondelles épaisses. Ajouter herbes de provence, sel et poivre.\n" + 
                                   "Etape 3:\n Tapisser le moule à tarte de pâte feuilletée, y verser les légumes lorsqu'ils sont dorés.\n" + 
                                   "Etape 4:\n Répartir des rondelles de mozzarella sur le dessus. Parsemer de feuilles de basilic ciselées.\n" + 
                                   "Etape 5:\n Faire cuire 20 mn à four chaud, jusqu'à ce que la pâte soit dorée et la mozzarella bien fondue.";

        recipes[3].stepsStrings = "Etape 1:\nLa veille :\n- Emincer finement tous les légumes et les disposer dans un saladier avec le pain émietté. Saler, poivrer puis arroser d'huile et de vinaigre.\n" +
                                   "- Laisser macérer 24 heures\n" + 
                                   "Etape 2:\n Le Jour J:\nMixer finement le contenu du saladier et rectifier l'assaisonnement avant de servir bien frais.";

        recipes[4].stepsStrings = "Etape 1:\nBattre les oeufs. Ajouter tous les ingrédients. Mélanger.\n" +
                                   "Etape 2:\n Verser dans un moule à cake.\n" +
                                   "Etape 3:\n Cuire au four 30 mn à thermostat 7-8.\n" +
                                   "Etape 4:\n Pour le coulis, tout mélanger puis monter à l'huile d'olive.\n" +
                                   "Etape 5:\n Servir le cake bien frais avec son coulis ou de la mayonnaise pour les plus gourmands.";
    }

    void Update()
    {
        // The texts are rewritten every frame, not once per choice, so a Load call takes effect on
        // the next frame and stays applied as long as the index is set.
        if (choosenRecipe >= 0) ChangeBookRecipe(recipes[choosenRecipe]);
    }

    /// <summary>
    /// Only the four Text fields are written; the image field and recipeSprite are not touched.
    /// </summary>
    private void ChangeBookRecipe(BookRecipe _recipe)
    {
        recipeName.text             = _recipe.recipeName;

        // Clearing and then appending leaves just the recipe's header; the steps and guide fields
        // below are likewise cleared and then overwritten.
        ingrediants.text            = string.Empty;
        ingrediants.text            += _recipe.ingrediantsStrings;

        steps.text                  = string.Empty;
        steps.text                  = _recipe.stepsStrings;

        preparationGuide.text        = string.Empty;
        preparationGuide.text        = _recipe.preparationString;
    }

    /// <summary>
    /// These record the index; Update shows the chosen recipe.
    /// </summary>
    public void LoadSaladeTomate()
    {
        // Each Load method's index matches the recipeNames slot for its dish, from 0 for the first
        // through 4 for the last.
        choosenRecipe = 0;
    }
    public void LoadSaladeDeFruit()
    {
        choosenRecipe = 1;
    }
    public void LoadTarteAuxLegumes()
    {
        choosenRecipe = 2;
    }
    public void LoadGaspachoLegumes()
    {
        choosenRecipe = 3;
    }
    public void LoadCakeAuxlegumes()
    {
        choosenRecipe = 4;
    }
}
