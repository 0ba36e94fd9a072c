using TORTEZA.SysMessagingItems;

namespace TORTEZA.Writer
{
    /// <summary>
    /// The item that AddItem writes.
    /// </summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem;
    }
}
