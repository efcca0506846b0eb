/*
 * Sends the player's NavMeshAgent to the point a screen touch hits. Each onTouchScreen event from
 * InputManager is acted on only when RayTouch is set, and Hit.point becomes the destination.
 */
using UnityEngine;
using UnityEngine.AI;

public class MovePlayer : MonoBehaviour
{
    NavMeshAgent agent;

    void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Start()
    {
        InputManager.Instance.onTouchScreen += MoveToPosition;
    }

    private void OnDestroy()
    {
        InputManager.Instance.onTouchScreen -= MoveToPosition;
    }

    private void MoveToPosition()
    {
        if (InputManager.Instance.RayTouch)
        {
            agent.SetDestination(InputManager.Instance.Hit.point);
        }
    }

    public void ResetDestination()
    {
        // Targeting its own position halts the agent where it stands.
        agent.SetDestination(transform.position);
    }
}
