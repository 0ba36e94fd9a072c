namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// Creates the directory user and its mailbox, then logs on to it.
    /// </summary>
    public class CreateExchUserAndMailbox
    {
        public ExchangeUser UserObj;
        public UserAdmin UserAdmin;
    }
}
