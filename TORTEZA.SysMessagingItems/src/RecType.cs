namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// The kind of recurrence pattern.
    /// </summary>
    public enum RecType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
}
