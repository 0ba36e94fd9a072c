namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// The kind of items a folder holds.
    /// </summary>
    public enum FolderType
    {
        NoteFolder,
        CalendarFolder,
        JournalFolder,
        MailFolder,
        TaskFolder,
        ContactFolder,
        DistListFolder,
        InboxFolder,
        SentFolder
    }
}
