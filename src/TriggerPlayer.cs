using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sits on a child trigger collider of an Interactive and reports when the player enters or leaves
/// the zone.
/// </summary>
public class TriggerPlayer  : MonoBehaviour {

    Interactive interactive;

    private void Awake() {
        // The parent must carry an Interactive component, or the trigger callbacks will throw.
        interactive = transform.parent.GetComponent<Interactive>();
    }

    private void OnTriggerStay(Collider other) //Sécurité pour empêcher de retoucher l'interactible tant que le joueur n'est pas sorti de la zone d'action
                                               //permet aussi d'allumer ou éteindre les interactions si le joueur est dans/hors de la zone d'action
    {
        if (other.CompareTag("Player")) {
            // Called every physics step while the player stays inside; PlayerTrigger acts only
            // once per selection.
            interactive.PlayerTrigger();
            interactive.playerOut = false;
        }       
    }

    private void OnTriggerExit(Collider other) {
        if (other.CompareTag("Player")) {
            interactive.PlayerExitTrigger();
            interactive.playerOut = true;
        }
    }
}
