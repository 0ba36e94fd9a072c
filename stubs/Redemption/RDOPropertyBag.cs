// Stand-in for the Redemption library (a COM library that talks MAPI to an Exchange server):
// the values an item, attachment or recurrence pattern was given, written out as text lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Redemption
{
    /// <summary>
    /// Keeps each property set by name and each field set by its tag, in the order they were set.
    /// </summary>
    public abstract class RDOPropertyBag
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        protected T Get<T>([CallerMemberName] string p_name = null)
        {
            object value;
            return m_values.TryGetValue(p_name, out value) ? (T)value : default(T);
        }

        protected internal void Set(object p_value, [CallerMemberName] string p_name = null)
        {
            m_values[p_name] = p_value;
        }

        /// <summary>
        /// A numeric tag is kept as 0x followed by eight hex digits, a named one as it is given.
        /// </summary>
        public void set_Fields(object p_tag, object p_value)
        {
            Set(p_value, p_tag is int ? "0x" + ((int)p_tag).ToString("X8") : p_tag.ToString());
        }

        /// <summary>
        /// One Name=value line for each value, each name behind p_prefix.
        /// </summary>
        internal virtual void WriteLines(List<string> p_lines, string p_prefix, string p_itemFile)
        {
            foreach (KeyValuePair<string, object> pair in m_values)
                p_lines.Add(p_prefix + pair.Key + "=" + Format(pair.Value));
        }

        private static string Format(object p_value)
        {
            if (p_value is byte[])
                return BitConverter.ToString((byte[])p_value).Replace("-", "");
            if (p_value is DateTime)
                return ((DateTime)p_value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return Convert.ToString(p_value, CultureInfo.InvariantCulture).Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
