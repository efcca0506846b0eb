using UnityEngine;
using UnityEngine.Events;
using UnityEngine.AI;

/// <summary>
/// Base for tappable objects. A tap on this object marks it selected and walks the player to
/// targetPosition; the trigger zone (TriggerPlayer) then fires onPlayerTrigger once per selection.
/// </summary>
public class Interactive : MonoBehaviour { // Classe d'interaction mère
    [SerializeField] protected Transform targetPosition;
    NavMeshAgent playerAgent;
    protected MovePlayer movePlayer;
    [SerializeField] bool isSelected;
    public bool playerOut = true;    //bool de sortie de zone

    protected delegate void OnPlayer(); // Delegate pour les événements (Utilisé pour OnTouched())

    /// <summary>
    /// Starting with an empty lambda means the events are never null, even after every subscriber
    /// is removed.
    /// </summary>
    protected event OnPlayer onPlayerTrigger =                          () => { return; };
    protected event OnPlayer onPlayerExitTrigger =                      () => { return; };
    protected event OnPlayer onPlayerTouch =                            () => { return; };
    // Events d'interaction joueur-environnement.


    protected void Start() {
        // Needs GameManager and its Player to exist before any Interactive runs Start.
        playerAgent = GameManager.Instance.Player.GetComponent<NavMeshAgent>();
        movePlayer = GameManager.Instance.Player.GetComponent<MovePlayer>();

        // Each instance listens to every tap and filters on the raycast hit in OnTouched.
        InputManager.Instance.onTouchStart +=  OnTouched;
    }

    protected void OnDestroy() { InputManager.Instance.onTouchStart -= OnTouched; } // Retire le listener de l'InputManager

    /// <summary>
    /// Clearing isSelected before invoking makes the trigger fire only once per tap, even though
    /// OnTriggerStay calls this every physics step.
    /// </summary>
    public void PlayerTrigger() {
        // Si l'interactible est actif.
        if (isSelected) {
            isSelected = false;
            onPlayerTrigger?.Invoke();
        }
    }

    public void PlayerExitTrigger() {
        if (isSelected) {
            isSelected = false;
            onPlayerExitTrigger?.Invoke();
        }
    }

    private void OnTouched() { // Méthode Listener, la méthode inscrite dans l'event onTouchStart de l'InputManager, serra appelée lorsque l'évent serra Invoké.
        
        // A tap elsewhere clears the selection, so walking into the zone afterwards does nothing.
        if (InputManager.Instance.RayTouch) {
            if (InputManager.Instance.Hit.transform == this.transform) { //déclenche l'évent correspondant si le touché est égal au renderer de l'objet sur lequel on cherche à interagir

                    if (!isSelected) { 
                    isSelected = true;
                    // Raycasting is disabled first so the same touch cannot hit another object,
                    // then re-enabled when the finger is released.
                    GameManager.Instance.DisableRaycast();
                    GameManager.Instance.EnableRaycastAtRelease();
                    // playerOut is false while the player stands in the zone, so no path is
                    // requested then; onPlayerTouch still fires.
                    if (playerOut) {  //Sécurité pour éviter de pouvoir activer l'interaction de l'objet en n'étant pas à son contact
                        playerAgent.SetDestination(targetPosition.position);
                    }
                    onPlayerTouch?.Invoke();
                
                }
            } else {
                isSelected = false;
            }
        }
    }
}
