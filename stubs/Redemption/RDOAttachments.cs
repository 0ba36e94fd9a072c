// Stand-in for the Redemption library: the attachments of an item, their bytes taken at once.
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
    /// <summary>
    /// The attachments of one item.
    /// </summary>
    public class RDOAttachments
    {
        internal readonly List<RDOAttachment> m_list = new List<RDOAttachment>();

        /// <summary>
        /// The source is a file path, read now, a byte array, or a saved item, whose file is
        /// embedded.
        /// </summary>
        public RDOAttachment Add(object p_source, object p_type, object p_position, object p_displayName)
        {
            RDOAttachment attachment = new RDOAttachment();
            if (p_source is string)
                attachment.m_content = File.ReadAllBytes((string)p_source);
            else if (p_source is RDOMail)
                attachment.m_content = File.ReadAllBytes(((RDOMail)p_source).m_itemFile);
            else
                attachment.m_content = (byte[])p_source;
            attachment.Set(p_type, "Type");
            attachment.Set(p_position, "Position");
            attachment.DisplayName = (string)p_displayName;
            m_list.Add(attachment);
            return attachment;
        }
    }

    /// <summary>
    /// One attachment: its values, and its bytes written beside the item when it is saved.
    /// </summary>
    public class RDOAttachment : RDOPropertyBag
    {
        internal byte[] m_content;

        public string DisplayName { get => Get<string>(); set => Set(value); }
        public bool Hidden { get => Get<bool>(); set => Set(value); }

        internal override void WriteLines(List<string> p_lines, string p_prefix, string p_itemFile)
        {
            base.WriteLines(p_lines, p_prefix, p_itemFile);
            p_lines.Add(p_prefix + "File=" + Path.GetFileName(p_itemFile));
        }
    }
}
