namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// The directory administrator's name (a DN for a simple bind) and password.
    /// </summary>
    public class UserAdmin
    {
        public string UserName;
        public string Password;
    }
}
