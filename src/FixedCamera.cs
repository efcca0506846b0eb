/*
 * Turns this object every LateUpdate to face the current player and leaves its position alone.
 */
using UnityEngine;

public class FixedCamera : MonoBehaviour
{
    private void LateUpdate()
    {
        transform.LookAt(GameManager.Instance.Player.transform);
    }
}
