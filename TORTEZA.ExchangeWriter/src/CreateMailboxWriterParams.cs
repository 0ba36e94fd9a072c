namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// What CreateInstance needs: a temp path for attachments, and the user to log on as, an
    /// ExchangeUserCredentials or a CreateExchUserAndMailbox.
    /// </summary>
    public class CreateMailboxWriterParams
    {
        public string tempPath;
        public object userInfo;
    }
}
