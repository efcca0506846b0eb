/// <summary>
/// Plain value pairing a day number with its season.
/// </summary>
public struct Date
{
    #region Data
    public int day;
    public Season season;

    public Date(int day, Season season)
    {
        this.day = day;
        this.season = season;
    } 
    #endregion
}
