/*
 * Drives the writer end to end against the host that HostTest sets up. Each test gets a writer
 * from CreateInstance, calls AddFolder or AddItem, then checks what that leaves behind: mailbox
 * folders and item files on disk, the directory user's attributes, or the success events collected
 * in m_successes. AddFolder answers false when the writer is not logged on, so several tests use
 * that return as the logon check, including after Release.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace TORTEZA.ExchangeWriter.Tests
{
    /// <summary>
    /// One test a job of the host: get a writer, add folders and items, release it.
    /// </summary>
    public class JobTests : HostTest
    {
        [Fact]
        public void CreateInstanceCreatesTheDirectoryUserAndItsMailboxThenLogsOn()
        {
            IMailboxWriter writer = CreateInstance(NewUser());

            // AddFolder succeeds only for a logged-on writer, so this true result shows that
            // creating the user and mailbox ended in a logon.
            Assert.True(writer.AddFolder(new Folder { m_folderPath = "Inbox" }));
            Assert.True(Directory.Exists(MailboxPath("Inbox")));
            // Reads the user back from the directory by its account name to check the attributes
            // the writer set when it created it.
            var user = new DirectoryEntry("LDAP://example.com/CN=" + m_account + ",CN=Users,DC=example,DC=com", m_adminDN, "adminpw");
            Assert.Equal(m_account, user.Properties["sAMAccountName"].Value);
            Assert.Equal(m_account, user.Properties["mailNickname"].Value);
            Assert.Equal(m_account + "@example.com", user.Properties["mail"].Value);
            // homeMDB must name the store the host set up, and the home server must be the one the
            // user was created on, EXCH01.
            Assert.Equal(m_mailStore, user.Properties["homeMDB"].Value);
            Assert.EndsWith("/cn=Servers/cn=EXCH01", (string)user.Properties["msExchHomeServerName"].Value);
        }

        [Fact]
        public void CreateInstanceForAnAccountThatExistsReturnsAWriterNotLoggedOn()
        {
            // The first writer creates the account and is released at once, so the second call
            // meets an account that already exists.
            CreateInstance(NewUser()).Release();

            // For the same account a writer still comes back, but AddFolder returning false shows
            // it never logged on.
            IMailboxWriter writer = CreateInstance(NewUser());

            Assert.NotNull(writer);
            Assert.False(writer.AddFolder(new Folder { m_folderPath = "Inbox" }));
        }

        [Fact]
        public void CreateInstanceWithCredentialsLogsOnToTheHomeServerThatTheDirectoryNames()
        {
            // The directory names Exch02 the home server, while the first logon went to EXCH01.
            Directory.CreateDirectory(Path.Combine(m_store, "Exch02"));
            // The user is created for EXCH02 but its server name is then set to EXCH01, so the
            // directory and the first logon disagree on the server.
            CreateExchUserAndMailbox newUser = NewUser("EXCH02");
            newUser.UserObj.exchServerName = "EXCH01";
            CreateInstance(newUser).Release();

            // These credentials carry no server name, so the writer has to take the home server
            // from the directory.
            IMailboxWriter writer = CreateInstance(new ExchangeUserCredentials
            {
                SamAccountName = m_account,
                UserSMTPAdd = m_account + "@example.com",
                ExchangeActDirIP = "localhost",
                UserAdmin = Admin
            });

            Assert.True(writer.AddFolder(new Folder { m_folderPath = "Inbox" }));
            // The folder lands under Exch02, the folder created above, which holds only if the
            // directory's server was used rather than EXCH01.
            Assert.True(Directory.Exists(Path.Combine(m_store, "Exch02", m_account, "Inbox")));
        }

        [Fact]
        public void AddFolderCreatesEachLevelOnceWithTheItemFolderTypeOnTheLast()
        {
            IMailboxWriter writer = CreateInstance(NewUser());

            // In C# this path is \\Archive\2026\Meetings with a doubled leading separator. The
            // second path differs in case and doubles an inner separator, yet both must resolve to
            // the same three folders.
            Assert.True(writer.AddFolder(new Folder { m_folderPath = "\\\\Archive\\2026\\Meetings", m_FolderType = FolderType.CalendarFolder }));
            Assert.True(writer.AddFolder(new Folder { m_folderPath = "archive\\\\2026\\meetings", m_FolderType = FolderType.TaskFolder }));

            // Intermediate levels get the inbox type and only the last level gets the item type.
            // The second call's TaskFolder leaves the existing Meetings folder as
            // olFolderCalendar.
            Assert.Equal("DefaultItemType=olFolderInbox", File.ReadAllText(MailboxPath("Archive", ".folder")).Trim());
            Assert.Equal("DefaultItemType=olFolderInbox", File.ReadAllText(MailboxPath("Archive", "2026", ".folder")).Trim());
            Assert.Equal("DefaultItemType=olFolderCalendar", File.ReadAllText(MailboxPath("Archive", "2026", "Meetings", ".folder")).Trim());
            // A single subfolder under 2026 shows that the differently cased meetings was not
            // created a second time.
            Assert.Single(Directory.GetDirectories(MailboxPath("Archive", "2026")));
        }

        /// <summary>
        /// Each row holds an item, the ItemType its success event must report, and the Name=Value
        /// lines that must appear in its item file.
        /// </summary>
        public static IEnumerable<object[]> ItemKinds()
        {
            yield return new object[] { new Mail { Subject = "Report", FlagRequest = "Follow up" }, ItemType.tMail,
                new[] { "Subject=Report", "FlagRequest=Follow up", "MessageClass=IPM.Note", "Sent=True" } };
            // Start 10:00 and End 11:00 give Duration=60 minutes. Dates are expected as yyyy-MM-dd
            // HH:mm:ss.fff.
            yield return new object[] { new AppointmentItem { Subject = "Planning", Location = "Room 1", Start = new DateTime(2026, 12, 15, 10, 0, 0), End = new DateTime(2026, 12, 15, 11, 0, 0) },
                ItemType.tAppointment, new[] { "Location=Room 1", "Start=2026-12-15 10:00:00.000", "Duration=60", "MessageClass=IPM.Appointment" } };
            yield return new object[] { new ContactItem { FullName = "Ada Lovelace", Email1Address = "ada@example.com" }, ItemType.tContact,
                new[] { "FullName=Ada Lovelace", "Email1Address=ada@example.com", "MessageClass=IPM.Contact" } };
            yield return new object[] { new TaskItem { Subject = "Review", PercentComplete = 50, DueDate = new DateTime(2026, 12, 31) }, ItemType.tTask,
                new[] { "PercentComplete=50", "DueDate=2026-12-31 00:00:00.000", "MessageClass=IPM.Task" } };
            // A recurring task's stored state is written unchanged under a named-property key
            // rather than as separate pattern lines.
            yield return new object[] { new TaskItem { Subject = "Water plants", IsRecurring = true, RecurrenceState = "0430043000000B20" }, ItemType.tTask,
                new[] { "http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81160102=0430043000000B20" } };
            yield return new object[] { new JournalItem { Subject = "Call", Type = "Phone call", Duration = 30 }, ItemType.tJournal,
                new[] { "Type=Phone call", "Duration=30", "MessageClass=IPM.Activity" } };
            // The newline in Body is written as a backslash and n, keeping the value on one line
            // of the file. A note reports the tMail type.
            yield return new object[] { new NoteItem { Body = "Buy milk\nand bread", Color = 3 }, ItemType.tMail,
                new[] { "Body=Buy milk\\nand bread", "Color=3", "MessageClass=IPM.StickyNote" } };
            // Members are written one per Member line, with name, address and type joined by
            // semicolons.
            yield return new object[] { new DistListItem { DLName = "Team", Members = { new DistListEntry { Name = "Ada", EmailID = "ada@example.com", Type = "SMTP" } } },
                ItemType.tDistribution, new[] { "DLName=Team", "Member=Ada;ada@example.com;SMTP" } };
        }

        [Theory]
        [MemberData(nameof(ItemKinds))]
        public void AddItemWritesEachKindAndReportsItsSuccess(GenericMessageItem p_item, ItemType p_type, string[] p_lines)
        {
            IMailboxWriter writer = CreateInstance(NewUser());

            Assert.True(writer.AddItem(new Folder { m_folderPath = "Items" }, new CreateParams { objGenericMsgItem = p_item }));

            // Exactly one success event is raised, carrying the writer's ID as text and the item's
            // kind.
            ItemInfo info = Assert.Single(m_successes);
            Assert.Equal(writer.GetWriterID().ToString(), info.ReaderID);
            Assert.Equal(p_type, info.Type);
            // Exactly one item file is written for the item.
            string[] lines = File.ReadAllLines(Assert.Single(ItemFiles()));
            foreach (string line in p_lines)
                Assert.Contains(line, lines);
        }

        [Fact]
        public void ReleaseLogsOff()
        {
            IMailboxWriter writer = CreateInstance(NewUser());

            // After Release the writer is logged off, so AddFolder can no longer succeed.
            writer.Release();

            Assert.False(writer.AddFolder(new Folder { m_folderPath = "Inbox" }));
        }
    }
}
