using System;
using System.IO;

namespace Logger
{
    /// <summary>
    /// Appends time-stamped lines to a log file. The empty string names the default file,
    /// TORTEZA.ExchangeWriter.log in the temp directory.
    /// </summary>
    public class ExceptionLogger
    {
        private static readonly object m_lock = new object();
        private readonly string m_filePath;

        public ExceptionLogger(string p_filePath)
        {
            m_filePath = string.IsNullOrEmpty(p_filePath) ? Path.Combine(Path.GetTempPath(), "TORTEZA.ExchangeWriter.log") : p_filePath;
        }

        public void LogError(string p_className, string p_methodName, string p_message)
        {
            Write("ERROR " + p_className + "." + p_methodName + ": " + p_message);
        }

        public void LogInformation(string p_message)
        {
            Write("INFO " + p_message);
        }

        private void Write(string p_line)
        {
            lock (m_lock)
                File.AppendAllText(m_filePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + p_line + Environment.NewLine);
        }
    }
}
