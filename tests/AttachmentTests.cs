using System.IO;
using System.Linq;
using System.Text;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace TORTEZA.ExchangeWriter.Tests
{
    /// <summary>
    /// How each kind of attachment reaches the mailbox.
    /// </summary>
    public class AttachmentTests : HostTest
    {
        private static readonly byte[] m_bytes = Encoding.ASCII.GetBytes("attached bytes");

        private string[] AddMail(Attachment p_attachment)
        {
            // With exactly one attachment added, its lines carry the prefix Attachment0.
            var mail = new Mail { Subject = "With attachment" };
            mail.Attachments.Add(p_attachment);
            return AddItem(mail);
        }

        private byte[] Stored(string[] p_lines, string p_key)
        {
            // Single fails on no line or on two; Substring drops the key and its "=" (for
            // "Attachment0.File", 17 characters). A bare name or a rooted path both work, since
            // Path.Combine keeps a rooted last part.
            return File.ReadAllBytes(MailboxPath("Items", p_lines.Single(p_line => p_line.StartsWith(p_key + "=")).Substring(p_key.Length + 1)));
        }

        [Fact]
        public void AFileIsAttachedWithItsBytesAndItsTempFileRemoved()
        {
            // FileName "report" and Extension ".txt" must come out joined as the display name.
            string[] lines = AddMail(new Attachment { FileName = "report", Extension = ".txt", AsArray = m_bytes });

            Assert.Contains("Attachment0.Type=olByValue", lines);
            Assert.Contains("Attachment0.DisplayName=report.txt", lines);
            Assert.Equal(m_bytes, Stored(lines, "Attachment0.File"));
            // The writer must remove its Attach directory under the temp path once the bytes are
            // stored.
            Assert.False(Directory.Exists(Path.Combine(m_tempPath, "Attach")));
        }

        [Fact]
        public void AHiddenAttachmentKeepsItsContentID()
        {
            string[] lines = AddMail(new Attachment { FileName = "logo.png", Hidden = true, ContentID = "logo@1", AsArray = m_bytes });

            Assert.Contains("Attachment0.Hidden=True", lines);
            // The content ID is kept as a field set by a numeric tag, so it appears in the 0x plus
            // eight hex digits form of set_Fields.
            Assert.Contains("Attachment0.0x3712001E=logo@1", lines);
            Assert.Equal(m_bytes, Stored(lines, "Attachment0.File"));
            Assert.DoesNotContain(lines, p_line => p_line.StartsWith("Attachment1."));
        }

        [Fact]
        public void AnEmbeddedMessageIsAttachedAndNotLeftInTheFolder()
        {
            string[] lines = AddMail(new Attachment { FileName = "Inner", IsEmbeded = true, EmbeddedMessage = new Mail { Subject = "Inner mail" } });

            Assert.Contains("Attachment0.Type=olEmbeddeditem", lines);
            // The attachment's file holds the inner mail's own lines as text.
            Assert.Contains("Subject=Inner mail", Encoding.UTF8.GetString(Stored(lines, "Attachment0.File")));
            // The inner mail must not remain as a second .item file in Items.
            Assert.Single(ItemFiles());
        }

        [Fact]
        public void AContactPhotoBecomesTheContactPicture()
        {
            var contact = new ContactItem { FullName = "Ada Lovelace" };
            contact.Attachments.Add(new Attachment { FileName = "photo", Extension = ".jpg", AttachmentContactPhoto = true, AsArray = m_bytes });

            string[] lines = AddItem(contact);

            // The photo goes to the contact's Picture, and no Attachment line may remain for it.
            Assert.Equal(m_bytes, Stored(lines, "Picture"));
            Assert.DoesNotContain(lines, p_line => p_line.StartsWith("Attachment"));
        }
    }
}
