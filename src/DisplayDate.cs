/*
 * Keeps a day label and a season icon in step with Stats. SetDate runs once in Awake and again on
 * each OnDayChange event, and OnDestroy removes the handler so a destroyed label is never called.
 * The Space key advances the day.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayDate : MonoBehaviour
{
    [Header("Display")]
    [SerializeField]
    private Text dateText;
    [SerializeField]
    private Image seasonImage;

    private void Awake()
    {
        Stats.OnDayChange += SetDate;
        SetDate();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        Stats.AddDay();
    }

    private void OnDestroy()
    {
        Stats.OnDayChange -= SetDate;
    }

    private void SetDate()
    {
        Date date = Stats.GetDate();
        // Single-digit days get a leading zero before the fixed /15: day 7 gives "07/15" and day
        // 12 gives "12/15".
        dateText.text = (date.day > 9 ? date.day.ToString() : '0' + date.day.ToString()) + "/15";
        seasonImage.sprite = DataBank.Instance.GetSeasonSprite(date.season);
    }
}
