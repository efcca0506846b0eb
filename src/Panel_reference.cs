using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene-wide access point to the recipe panel, its text and its two buttons, read by
/// Launch_recipe_minigames.
/// </summary>
public class Panel_reference : MonoBehaviour
{
    /// <summary>
    /// Singleton du panel, unique dans la scene, est retrouve dans un objet vide
    /// </summary>
    public static Panel_reference singleton = null;
    /// <summary>
    /// Reference vers le panel de jeu.
    /// </summary>
    [SerializeField] GameObject Panel;

    /// <summary>
    /// Permet de recuperer le panel dans le singleton
    /// </summary>
    /// <returns> le panel <c> Panel </c></returns>
    public GameObject GetPanel()
    {
        return Panel;
    }

    /// <summary>
    /// Reference vers le texte du panel.
    /// </summary>
    [SerializeField] Text Text;

    /// <summary>
    /// Permet de recuperer le texte dans le singleton
    /// </summary>
    /// <returns> le texte dans le panel des informations sur le jeu <c> Text </c></returns>
    public Text GetText()
    {
        return Text;
    }

    /// <summary>
    /// Reference vers le bouton Yes pour afficher le panel de recette.
    /// </summary>
    [SerializeField] Button Button_yes;
    /// <summary>
    /// Permet de recuperer le bouton yes du panel
    /// </summary>
    /// <returns> le bouton yes <c> Button_yes </c></returns>
    public Button GetButton_yes()
    {
        return Button_yes;
    }
    /// <summary>
    /// Reference vers le bouton No du panel.
    /// </summary>
    [SerializeField] Button Button_no;


    /// <summary>
    /// Permet de recuperer le bouton No du panel
    /// </summary>
    /// <returns> le bouton No <c> Button_no </c></returns>
    public Button GetButton_no()
    {
        return Button_no;
    }

    private void Awake()
    {
        // The first instance wins; a later duplicate destroys its whole GameObject.
        if (singleton == null)
        {
            singleton = this;
        }
        else if (singleton != this)
        {
            Destroy(gameObject);
        }
        
    }

    private void Start()
    {
        // Turns raycasting back on right away when the scene starts, for example after returning
        // from a minigame.
        GameManager.Instance.EnableRaycastNow();
    }



}
