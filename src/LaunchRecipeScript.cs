/*
 * Declares an empty component; adding it to an object gives no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LaunchRecipeScript : MonoBehaviour
{

}
