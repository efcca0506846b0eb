/// <summary>
/// Holds global static state: the in-game date and the current language, each with an event fired
/// on change. AddDay moves through fifteen-day seasons.
/// </summary>
public static class Stats
{
    static Date date = new Date(1, Season.Spring);


    public delegate void DayChange();

    public static event DayChange OnDayChange = delegate { };

    public static Date GetDate()
    {
        return date;
    }

    /// <summary>
    /// Day 15 of Spring becomes day 1 of the next season. OnDayChange fires on every call, and the
    /// date is returned as a copy of the struct.
    /// </summary>
    public static Date AddDay()
    {
        date.day++;

        if (date.day > 15)
        {
            date.day = 1;
            date.season = (Season)((int)date.season + 1);
            // Past Winter it wraps back to Spring.
            if (date.season > Season.Winter)
            {
                date.season = Season.Spring;
            }
        }

        OnDayChange();
        return date;
    }

    #region Languages

    public delegate void LanguageChange();

    public static event LanguageChange OnLanguageChange = delegate { };

    private static Languages languages = Languages.French;

    public static Languages GetCurrentLanguage()
    {
        return languages;
    }

    /// <summary>
    /// OnLanguageChange fires even when the language is unchanged.
    /// </summary>
    public static void SetLanguages(Languages newLanguages)
    {
        languages = newLanguages;
        OnLanguageChange();
    }
    #endregion
}
