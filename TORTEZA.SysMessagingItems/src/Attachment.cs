namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// An attachment of an item: a file's bytes, an OLE object, an embedded message, or a
    /// contact's photo.
    /// </summary>
    public class Attachment
    {
        public string FileName;
        public string Extension;
        public byte[] AsArray;
        public int Position;
        public int Type;
        public bool Hidden;
        public string ContentID;
        public bool IsOLEObject;
        public bool IsEmbeded;
        public GenericMessageItem EmbeddedMessage;
        public bool AttachmentContactPhoto;
    }
}
