// Stand-in for the Redemption library: a mailbox folder, kept as a directory of the store.
using System.IO;

namespace Redemption
{
    /// <summary>
    /// A folder of the open mailbox.
    /// </summary>
    public class RDOFolder
    {
        internal RDOFolder(string p_path)
        {
            Folders = new RDOFolders(p_path);
            Items = new RDOItems(p_path);
        }

        public RDOFolders Folders { get; }
        public RDOItems Items { get; }
    }

    /// <summary>
    /// The sub-folders of a folder.
    /// </summary>
    public class RDOFolders
    {
        private readonly string m_path;

        internal RDOFolders(string p_path)
        {
            m_path = p_path;
        }

        /// <summary>
        /// Creates the sub-folder; its default item type is kept in its .folder file.
        /// </summary>
        public RDOFolder Add(string p_name, int p_defaultItemType)
        {
            string path = Path.Combine(m_path, p_name);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, ".folder"), "DefaultItemType=" + (rdoDefaultFolders)p_defaultItemType + "\n");
            return new RDOFolder(path);
        }
    }

    /// <summary>
    /// The items of a folder.
    /// </summary>
    public class RDOItems
    {
        private readonly string m_path;

        internal RDOItems(string p_path)
        {
            m_path = p_path;
        }

        /// <summary>
        /// A new, unsaved item of the class that matches the type, in this folder.
        /// </summary>
        public RDOMail Add(rdoItemType p_itemType)
        {
            RDOMail item;
            switch (p_itemType)
            {
                case rdoItemType.olAppointmentItem: item = new RDOAppointmentItem(); break;
                case rdoItemType.olContactItem: item = new RDOContactItem(); break;
                case rdoItemType.olTaskItem: item = new RDOTaskItem(); break;
                case rdoItemType.olJournalItem: item = new RDOJournalItem(); break;
                case rdoItemType.olNoteItem: item = new RDONoteItem(); break;
                case rdoItemType.olDistributionListItem: item = new RDODistListItem(); break;
                default: item = new RDOMail(); break;
            }
            item.m_folderPath = m_path;
            return item;
        }
    }
}
