namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// The directory user to create, and where its mailbox goes.
    /// </summary>
    public class ExchangeUser
    {
        public string SamAccountName;
        public string domainName;
        public string pathOfMailStore;
        public string MSExchangeServerPath;
        public string exchServerName;
    }
}
