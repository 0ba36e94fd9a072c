namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// Logs on to an existing mailbox; its home server is read from the directory.
    /// </summary>
    public class ExchangeUserCredentials
    {
        public string SamAccountName;
        public string UserSMTPAdd;
        public string ExchangeActDirIP;
        public UserAdmin UserAdmin;
    }
}
