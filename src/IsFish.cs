/*
 * Empty component with no members; only its presence on an object can be checked.
 */
using UnityEngine;

public class IsFish : MonoBehaviour
{
}
