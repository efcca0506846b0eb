/*
 * Slides a UI panel vertically between its scene position and local y 0 at a fixed speed, with
 * callers running Appear or Disappear as coroutines. Appear rises until y passes 0, then snaps to
 * the origin. Disappear falls until y passes the start height, snaps there with x at 0, and
 * deactivates the object. Both step by Time.deltaTime, so while timeScale is 0 the panel does not
 * move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingPanel : MonoBehaviour
{
    RectTransform rectTransform;

    [SerializeField]
    private float time = 1;
    float speed;

    Vector3 startPosition = Vector3.zero;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        startPosition = rectTransform.localPosition;

        // Speed covers 1000 units in `time` seconds: time 1 gives 1000 per second and time 0.5
        // gives 2000. A panel starting at y -1000 with time 1 therefore appears in about one
        // second.
        speed = 1000 / time;
    }

    public IEnumerator Appear()
    {
        // The loop only runs when the panel starts at or below y 0; if it starts above, Appear
        // ends at once.
        while (rectTransform.localPosition.y <= 0)
        {
            Vector3 position = rectTransform.localPosition;
            position.y += speed * Time.deltaTime;
            rectTransform.localPosition = position;
            if(rectTransform.localPosition.y > 0)
            {
                // Snapping removes the overshoot of the last step and also resets x and z to 0.
                rectTransform.localPosition = Vector3.zero;
                yield break;
            }
            else
            {
                yield return null;
            }
        }
    }

    public IEnumerator Disappear()
    {
        while (rectTransform.localPosition.y >= startPosition.y)
        {
            Vector3 position = rectTransform.localPosition;
            position.y -= speed * Time.deltaTime;
            rectTransform.localPosition = position;
            if(rectTransform.localPosition.y < startPosition.y)
            {
                rectTransform.localPosition = new Vector3(0, startPosition.y);
                gameObject.SetActive(false);
                yield break;
            }
            else
            {
                yield return null;
            }
        }
    }
}
