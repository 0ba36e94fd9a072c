using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.Common.BaseClasses
{
    /// <summary>
    /// What a host creates to get a mailbox writer.
    /// </summary>
    public abstract class IMailboxWriterFactory
    {
        public abstract TORTEZA.Writer.IMailboxWriter.IMailboxWriter CreateInstance(CreateMailboxWriterParams p_objCreateParam);
    }
}
