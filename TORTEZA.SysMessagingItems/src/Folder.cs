namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A destination folder: its path below the mailbox root, levels split by backslashes, and
    /// the kind of items it holds.
    /// </summary>
    public class Folder
    {
        public string m_folderPath;
        public FolderType m_FolderType;
    }
}
