/*
 * Spins its RectTransform about the z axis, one full turn every time seconds; time 2 gives 180
 * degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotateImage : MonoBehaviour
{
    RectTransform rectTransform;

    [SerializeField] float time = 1;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        rectTransform.Rotate(Vector3.forward * (360 * Time.deltaTime / time));
    }
}
