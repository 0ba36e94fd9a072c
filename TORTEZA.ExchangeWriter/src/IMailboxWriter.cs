namespace TORTEZA.Writer.IMailboxWriter
{
    /// <summary>
    /// Raised when the mailbox asks the user to authenticate.
    /// </summary>
    public delegate void UserAuthentication();

    /// <summary>
    /// A writer logged on to one mailbox, as the factory returns it.
    /// </summary>
    public interface IMailboxWriter : IWriter
    {
        event UserAuthentication eve_UserAuthentication;

        bool DiskFullContinue { get; set; }
    }
}
