/*
 * Shows one of two hard-coded recipes in a name Text, an Image and a steps Text, chosen with the A
 * and B keys. Start fills the step arrays and copies them into two Receipe structs. ChangeReceipe
 * then applies the name, sprite and steps through the three public setters, which other code can
 * also call directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIReceipeScript  : MonoBehaviour
{
    struct Receipe
    {
        public int          stepsNumber;
        public string       receipeName;
        public Sprite       receipeSprite;
        public string[]     steps;
    }
    Receipe tartiflette = new Receipe();
    Receipe pattesBolo  = new Receipe();

    /// <summary>
    /// Arrays are references, so the structs below hold these same arrays, and later edits to them
    /// show up in the recipes.
    /// </summary>
    string[] tartifletteSteps = new string[5];
    string[] pattesBoloSteps = new string[5];

    [SerializeField]
    private Text        receipeName;
    [SerializeField]
    private Text        ReceipeSteps;
    [SerializeField]
    private ScrollRect  scrollRect;
    [SerializeField]
    private Image       image;

    private void Start()
    {
        tartifletteSteps[0] = "1 - Faites cuire les pommes de terre avec leur peau.\n Épluchez-les et coupez-les en rondelles. ";
        tartifletteSteps[1] = "2 - Émincez les oignons puis faites-les revenir avec un peu de beurre.\n Une fois dorés, y ajouter le jambon (ou les lardons),\n ainsi que les pommes de terre.\n Laissez mijoter 15 min. ";
        tartifletteSteps[2] = "3 - Si vous utilisez du vin blanc, c'est le moment de l'ajouter.\n Salez un peu, poivrez";
        tartifletteSteps[3] = "4 - Grattez au couteau les reblochons,\n coupez-les en 2 dans le sens de l'épaisseur\n et posez les sur les pommes de terre. ";
        tartifletteSteps[4] = "5 - Faites cuire à four chaud (220°C) pendant 20 à 30 min.";
        
        pattesBoloSteps[0] = "1 - Pattes Bolo ";
        pattesBoloSteps[1] = "1 - Pattes Bolo ";
        pattesBoloSteps[2] = "1 - Pattes Bolo ";
        pattesBoloSteps[3] = "1 - Pattes Bolo ";
        pattesBoloSteps[4] = "1 - Pattes Bolo ";

        tartiflette.steps               = tartifletteSteps;
        tartiflette.receipeName         = "Tartiflette";
        // Both recipes take the sprite the Image has at Start, so switching recipes keeps showing
        // that same sprite.
        tartiflette.receipeSprite       = image.sprite;
        tartiflette.stepsNumber         = 5;

        pattesBolo.steps                = pattesBoloSteps;
        pattesBolo.receipeName          = "Pattes Bolo";
        pattesBolo.receipeSprite        = image.sprite;
        pattesBolo.stepsNumber          = 5;
    }
    private void Update()
    {
        // If both keys are pressed in one frame, the tartiflette is applied and then Pattes Bolo,
        // which stays shown.
        if (Input.GetKeyDown(KeyCode.A))
        {
            ChangeReceipe(tartiflette);
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            ChangeReceipe(pattesBolo);
        }
    }

    public void ChangeReceipeName(string _receipeName)
    {
        receipeName.text            = _receipeName;
    }

    public void ChangeReceipeSprite(Sprite _receipeSprite)
    {
        image.sprite                = _receipeSprite;
    }

    public void ChangeReceipeSteps(string[] _steps, int _stepsNumber)
    {
        ReceipeSteps.text           = string.Empty;
        // Appends the first _stepsNumber entries, each followed by a blank line, so five steps
        // give five blocks with a trailing \n\n. A _stepsNumber larger than the array throws.
        for(int i = 0 ; i < _stepsNumber ; i++)
        {
            ReceipeSteps.text       += _steps[i] + "\n\n";
        }
    }

    private void ChangeReceipe(Receipe _receipe)
    {
        ChangeReceipeName(_receipe.receipeName);
        ChangeReceipeSprite(_receipe.receipeSprite);
        ChangeReceipeSteps(_receipe.steps, _receipe.stepsNumber);
    }

    public void AssignFont(Text _text, string _fontName)
    {
        // Looks up a font built into Unity by name; the as-cast gives null instead of throwing if
        // the resource is not a Font.
        _text.font          =  Resources.GetBuiltinResource(typeof(Font), _fontName) as Font;
    }

}
