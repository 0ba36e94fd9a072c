namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// The month of a yearly pattern; January is 1.
    /// </summary>
    public enum Months
    {
        January = 1,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
