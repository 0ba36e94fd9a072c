// Stand-in for the Redemption library and the Exchange server behind it: a session that logs on
// to a mailbox kept as a directory of a store on disk.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Redemption
{
    /// <summary>
    /// The store is the directory that MAILBOX_STORE names (by default MailboxStore in the temp
    /// directory); an Exchange server is a directory in it, a mailbox a directory in its server's.
    /// </summary>
    public class RDOSession
    {
        private string m_mailboxPath;
        private string m_serverName;

        public RDOExchangeConnectionProperties ExchangeConnectionProperties { get; } = new RDOExchangeConnectionProperties();
        public bool LoggedOn
        {
            get { return m_mailboxPath != null; }
        }

        /// <summary>
        /// The server of the open mailbox; throws when none is open.
        /// </summary>
        public string ExchangeMailboxServerName
        {
            get
            {
                if (m_mailboxPath == null)
                    throw new COMException("Not logged on");
                return m_serverName;
            }
        }

        /// <summary>
        /// Opens the account's mailbox on the server, creating it at the first logon; an unknown
        /// server throws, as a failed logon does.
        /// </summary>
        public void LogonExchangeMailbox(string p_account, string p_serverName)
        {
            string server = FindDirectory(StorePath, p_serverName);
            if (server == null)
                throw new COMException("MAPI_E_LOGON_FAILED: no Exchange server " + p_serverName);
            Open(server, FindDirectory(server, p_account) ?? Directory.CreateDirectory(Path.Combine(server, p_account)).FullName);
        }

        /// <summary>
        /// Opens the existing mailbox of the account on whichever server holds it; where there is
        /// none, the session stays logged off.
        /// </summary>
        public void LogonHostedExchangeMailbox(string p_smtpAddress, string p_account, string p_password)
        {
            if (!Directory.Exists(StorePath))
                return;
            foreach (string server in Directory.GetDirectories(StorePath))
            {
                string mailbox = FindDirectory(server, p_account);
                if (mailbox != null)
                {
                    Open(server, mailbox);
                    return;
                }
            }
        }

        public void Logoff()
        {
            m_mailboxPath = null;
        }

        /// <summary>
        /// The leading backslashes name the mailbox root, each further segment a folder below it;
        /// a missing folder throws, and so does any path while logged off.
        /// </summary>
        public RDOFolder GetFolderFromPath(string p_path)
        {
            if (m_mailboxPath == null)
                throw new COMException("Not logged on");
            string path = m_mailboxPath;
            foreach (string name in p_path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path = FindDirectory(path, name);
                if (path == null)
                    throw new COMException("MAPI_E_NOT_FOUND: " + p_path);
            }
            return new RDOFolder(path);
        }

        private static string StorePath
        {
            get { return Environment.GetEnvironmentVariable("MAILBOX_STORE") ?? Path.Combine(Path.GetTempPath(), "MailboxStore"); }
        }

        private void Open(string p_serverPath, string p_mailboxPath)
        {
            m_serverName = Path.GetFileName(p_serverPath);
            m_mailboxPath = p_mailboxPath;
        }

        /// <summary>
        /// The sub-directory of that name, matched without regard to case as Windows does, or null.
        /// </summary>
        private static string FindDirectory(string p_parent, string p_name)
        {
            if (p_parent == null || !Directory.Exists(p_parent))
                return null;
            return Directory.GetDirectories(p_parent).FirstOrDefault(p_dir => string.Equals(Path.GetFileName(p_dir), p_name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// The session the code creates with new.
    /// </summary>
    public class RDOSessionClass : RDOSession
    {
    }

    /// <summary>
    /// How the session reaches Exchange; the store on disk needs no connection, so this is kept only.
    /// </summary>
    public class RDOExchangeConnectionProperties
    {
        public bool UseROH { get; set; }
    }

    /// <summary>
    /// A message store; the code only declares one.
    /// </summary>
    public class RDOStore
    {
    }
}
