namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// One member of a distribution list: display name, address and address type (for example
    /// "SMTP").
    /// </summary>
    public class DistListEntry
    {
        public string Name;
        public string EmailID;
        public string Type;
    }
}
