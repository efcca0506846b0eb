/*
 * Abstract MonoBehaviour base that ItemPanel derives from; it has no members.
 */
using UnityEngine;

public abstract class Panel : MonoBehaviour
{
}
