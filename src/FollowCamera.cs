/*
 * Holds the camera at the offset from the player that it had at Start, moving it in LateUpdate so
 * it follows the player's movement for that frame; its rotation is never changed.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    Transform player;
    Vector3 offset = Vector3.zero;

    private void Start()
    {
        player = GameManager.Instance.Player.transform;
        offset = transform.position - player.position;
    }

    private void LateUpdate()
    {
        transform.position = player.position + offset;
    }
}
