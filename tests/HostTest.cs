using System;
using System.Collections.Generic;
using System.IO;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

// Every test points MAILBOX_STORE at a store of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORTEZA.ExchangeWriter.Tests
{
    /// <summary>
    /// Plays the host against the two stand-ins: each test has its own account, its own store
    /// holding the server EXCH01, and its own temp path.
    /// </summary>
    public abstract class HostTest : IDisposable
    {
        protected const string m_adminDN = "cn=admin,dc=example,dc=com";
        protected const string m_mailStore = "CN=Mailbox Database,CN=Databases,DC=example,DC=com";
        protected readonly string m_account = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
        protected readonly string m_store;
        protected readonly string m_tempPath;
        protected readonly List<ItemInfo> m_successes = new List<ItemInfo>();
        protected readonly List<ItemInfo> m_failures = new List<ItemInfo>();

        protected HostTest()
        {
            m_store = Path.Combine(Path.GetTempPath(), "store-" + m_account);
            m_tempPath = Path.Combine(Path.GetTempPath(), "temp-" + m_account);
            Directory.CreateDirectory(Path.Combine(m_store, "EXCH01"));
            Environment.SetEnvironmentVariable("MAILBOX_STORE", m_store);
        }

        public void Dispose()
        {
            Directory.Delete(m_store, true);
            if (Directory.Exists(m_tempPath))
                Directory.Delete(m_tempPath, true);
        }

        protected static UserAdmin Admin
        {
            get { return new UserAdmin { UserName = m_adminDN, Password = "adminpw" }; }
        }

        /// <summary>
        /// The test's account, its mailbox on the given server.
        /// </summary>
        protected CreateExchUserAndMailbox NewUser(string p_server = "EXCH01")
        {
            return new CreateExchUserAndMailbox
            {
                UserAdmin = Admin,
                UserObj = new ExchangeUser
                {
                    SamAccountName = m_account,
                    domainName = "example.com",
                    pathOfMailStore = m_mailStore,
                    MSExchangeServerPath = "/o=Example/ou=Exchange Administrative Group/cn=Configuration/cn=Servers/cn=" + p_server,
                    exchServerName = p_server
                }
            };
        }

        /// <summary>
        /// A writer from the factory, its export events collected.
        /// </summary>
        protected IMailboxWriter CreateInstance(object p_userInfo)
        {
            IMailboxWriter writer = new ExchangeFactory().CreateInstance(new CreateMailboxWriterParams { tempPath = m_tempPath, userInfo = p_userInfo });
            writer.OnExportSuccess += m_successes.Add;
            writer.OnExportFailure += m_failures.Add;
            return writer;
        }

        protected string MailboxPath(params string[] p_folders)
        {
            return Path.Combine(m_store, "EXCH01", m_account, Path.Combine(p_folders));
        }

        protected string[] ItemFiles()
        {
            return Directory.GetFiles(MailboxPath("Items"), "*.item");
        }

        /// <summary>
        /// Adds the item to the folder Items of a new mailbox and returns the lines of its file.
        /// </summary>
        protected string[] AddItem(GenericMessageItem p_item)
        {
            IMailboxWriter writer = CreateInstance(NewUser());
            Assert.True(writer.AddItem(new Folder { m_folderPath = "Items" }, new CreateParams { objGenericMsgItem = p_item }));
            return File.ReadAllLines(Assert.Single(ItemFiles()));
        }
    }
}
