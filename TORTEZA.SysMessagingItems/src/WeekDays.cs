namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// The day or days of the week a yearly pattern falls on.
    /// </summary>
    public enum WeekDays
    {
        MON,
        TUE,
        WED,
        THR,
        FRI,
        SAT,
        SUN,
        MON_TO_FRI,
        SAT_AND_SUN,
        FRI_TO_SUN
    }
}
