namespace TORTEZA.Writer
{
    /// <summary>
    /// What the export events tell of one item: the writer that reported it, its kind, and the
    /// error when it failed.
    /// </summary>
    public class ItemInfo
    {
        public string ReaderID;
        public string ErrorMsg;
        public ItemType Type;
    }
}
