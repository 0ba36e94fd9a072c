namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Which week of the month a pattern falls in.
    /// </summary>
    public enum Weeks
    {
        First,
        Second,
        Third,
        Fourth,
        Last
    }
}
