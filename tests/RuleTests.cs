/*
 * Covers the edge rules of getting a writer and adding items. HTML bytes must be decoded with the
 * charset named in the HTML, and failures of CreateInstance must surface as an exception named
 * ExchangeExceptions. A distribution list must save the same way under any culture. AddItem must
 * answer correctly for a missing folder or an unknown item kind. Exceptions are matched by type
 * name only.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace TORTEZA.ExchangeWriter.Tests
{
    /// <summary>
    /// The rules and error paths that getting a writer and adding an item rest on.
    /// </summary>
    public class RuleTests : HostTest
    {
        [Fact]
        public void HtmlBytesAreConvertedFromTheCharsetTheHtmlNames()
        {
            // The bytes hold é as a single iso-8859-1 byte, so the expected text comes out only if
            // they are decoded with the charset from the meta tag in HTMLBody.
            string[] lines = AddItem(new Mail
            {
                Subject = "Menu",
                HTMLBody = "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\">",
                ByteArrHtmlBody = Encoding.GetEncoding("iso-8859-1").GetBytes("<p>caf\u00e9</p>")
            });

            Assert.Contains("HTMLBody=<p>caf\u00e9</p>", lines);
        }

        [Fact]
        public void CreateInstanceWithoutParamsOrTempPathThrowsExchangeExceptions()
        {
            var factory = new ExchangeFactory();

            // Both a null params object and an empty tempPath must fail.
            Assert.Equal("ExchangeExceptions", Assert.ThrowsAny<Exception>(() => factory.CreateInstance(null)).GetType().Name);
            Assert.Equal("ExchangeExceptions", Assert.ThrowsAny<Exception>(() => factory.CreateInstance(new CreateMailboxWriterParams { tempPath = "", userInfo = NewUser() })).GetType().Name);
        }

        [Fact]
        public void ADistributionListIsSavedUnderAnyCultureWithoutItsUnsetDates()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // ar-SA uses a non-Gregorian calendar by default, so a date formatted with the current
            // culture would differ. The finally block restores the thread's culture for later
            // tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ar-SA");
            try
            {
                string[] lines = AddItem(new DistListItem { DLName = "Team" });

                Assert.Contains("DLName=Team", lines);
                // A date the list never set, such as SentOn, must not be written at all.
                Assert.DoesNotContain(lines, p_line => p_line.StartsWith("SentOn="));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AnUnknownExchangeServerReachesTheCallerAsExchangeExceptions()
        {
            // Asks for a user on a server name the host does not know.
            Exception ex = Assert.ThrowsAny<Exception>(() => CreateInstance(NewUser("NOSUCH")));

            Assert.Equal("ExchangeExceptions", ex.GetType().Name);
        }

        [Fact]
        public void AddItemWithoutAFolderReturnsFalseAndRaisesNoEvent()
        {
            IMailboxWriter writer = CreateInstance(NewUser());

            // A null folder gives false, with neither a success nor a failure event.
            Assert.False(writer.AddItem(null, new CreateParams { objGenericMsgItem = new Mail { Subject = "Lost" } }));

            Assert.Empty(m_successes);
            Assert.Empty(m_failures);
        }

        [Fact]
        public void AnItemOfNoKnownKindRaisesTheFailureEvent()
        {
            IMailboxWriter writer = CreateInstance(NewUser());

            Assert.False(writer.AddItem(new Folder { m_folderPath = "Items" }, new CreateParams { objGenericMsgItem = new GenericMessageItem { Subject = "Unknown" } }));

            // A plain GenericMessageItem matches no known kind and raises one failure event,
            // reported as tMail with the writer's ID.
            ItemInfo info = Assert.Single(m_failures);
            Assert.Equal(writer.GetWriterID().ToString(), info.ReaderID);
            Assert.Equal(ItemType.tMail, info.Type);
            Assert.Empty(m_successes);
        }
    }
}
