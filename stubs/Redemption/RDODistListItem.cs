// Stand-in for the Redemption library: a distribution list and its members.
using System;
using System.Collections.Generic;

namespace Redemption
{
    /// <summary>
    /// A distribution list and its members.
    /// </summary>
    public class RDODistListItem : RDOMail
    {
        public int CheckSum { get => Get<int>(); set => Set(value); }
        public string DLName { get => Get<string>(); set => Set(value); }

        private readonly List<string> m_members = new List<string>();

        /// <summary>
        /// Appends a member; each is written as a Member line of name, address and address type.
        /// </summary>
        public void AddMemberEx(string p_name, string p_address, string p_addressType)
        {
            m_members.Add(p_name + ";" + p_address + ";" + p_addressType);
        }

        internal override void WriteLines(List<string> p_lines, string p_prefix, string p_itemFile)
        {
            base.WriteLines(p_lines, p_prefix, p_itemFile);
            foreach (string member in m_members)
                p_lines.Add(p_prefix + "Member=" + member);
        }
    }
}
