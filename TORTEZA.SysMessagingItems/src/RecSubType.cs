namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Whether a monthly or yearly pattern falls on a day number or on a weekday of a week.
    /// </summary>
    public enum RecSubType
    {
        Day,
        WeekDay
    }
}
