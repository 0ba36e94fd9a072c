// Stand-in for the Redemption library: a message kept as one text file in its folder's directory,
// its attachments' bytes in files beside it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
    /// <summary>
    /// A message; every other item kind derives from it.
    /// </summary>
    public class RDOMail : RDOPropertyBag
    {
        internal string m_folderPath;
        internal string m_itemFile;

        public RDOAttachments Attachments { get; } = new RDOAttachments();
        public int InternetCodepage { get => Get<int>(); }
        public bool AlternateRecipientAllowed { get => Get<bool>(); set => Set(value); }
        public bool AutoForwarded { get => Get<bool>(); set => Set(value); }
        public string BCC { get => Get<string>(); set => Set(value); }
        public string BillingInformation { get => Get<string>(); set => Set(value); }
        public string Body { get => Get<string>(); set => Set(value); }
        public int BodyFormat { get => Get<int>(); set => Set(value); }
        public string CC { get => Get<string>(); set => Set(value); }
        public string Categories { get => Get<string>(); set => Set(value); }
        public string Companies { get => Get<string>(); set => Set(value); }
        public string ConversationIndex { get => Get<string>(); set => Set(value); }
        public string ConversationTopic { get => Get<string>(); set => Set(value); }
        public DateTime DeferredDeliveryTime { get => Get<DateTime>(); set => Set(value); }
        public bool DeleteAfterSubmit { get => Get<bool>(); set => Set(value); }
        public bool DownloadPictures { get => Get<bool>(); set => Set(value); }
        public DateTime ExpiryTime { get => Get<DateTime>(); set => Set(value); }
        public DateTime FlagDueBy { get => Get<DateTime>(); set => Set(value); }
        public int FlagIcon { get => Get<int>(); set => Set(value); }
        public string FlagRequest { get => Get<string>(); set => Set(value); }
        public int FlagStatus { get => Get<int>(); set => Set(value); }
        public string HTMLBody { get => Get<string>(); set => Set(value); }
        public bool HidePaperClip { get => Get<bool>(); set => Set(value); }
        public int Importance { get => Get<int>(); set => Set(value); }
        public string MessageClass { get => Get<string>(); set => Set(value); }
        public string Mileage { get => Get<string>(); set => Set(value); }
        public bool NoAging { get => Get<bool>(); set => Set(value); }
        public bool OriginatorDeliveryReportRequested { get => Get<bool>(); set => Set(value); }
        public string RTFBody { get => Get<string>(); set => Set(value); }
        public bool ReadReceiptRequested { get => Get<bool>(); set => Set(value); }
        public string ReceivedByName { get => Get<string>(); set => Set(value); }
        public string ReceivedOnBehalfOfName { get => Get<string>(); set => Set(value); }
        public DateTime ReceivedTime { get => Get<DateTime>(); set => Set(value); }
        public bool RecipientReassignmentProhibited { get => Get<bool>(); set => Set(value); }
        public bool ReminderSet { get => Get<bool>(); set => Set(value); }
        public string ReminderSoundFile { get => Get<string>(); set => Set(value); }
        public DateTime ReminderTime { get => Get<DateTime>(); set => Set(value); }
        public string SenderEmailAddress { get => Get<string>(); set => Set(value); }
        public string SenderEmailType { get => Get<string>(); set => Set(value); }
        public string SenderName { get => Get<string>(); set => Set(value); }
        public int Sensitivity { get => Get<int>(); set => Set(value); }
        public bool Sent { get => Get<bool>(); set => Set(value); }
        public DateTime SentOn { get => Get<DateTime>(); set => Set(value); }
        public string SentOnBehalfOfEmailAddress { get => Get<string>(); set => Set(value); }
        public string SentOnBehalfOfEmailType { get => Get<string>(); set => Set(value); }
        public string SentOnBehalfOfName { get => Get<string>(); set => Set(value); }
        public string Subject { get => Get<string>(); set => Set(value); }
        public string To { get => Get<string>(); set => Set(value); }
        public bool UnRead { get => Get<bool>(); set => Set(value); }

        /// <summary>
        /// Writes the item to its file, named at the first save; a later save rewrites that file.
        /// </summary>
        public void Save()
        {
            if (m_itemFile == null)
                m_itemFile = Path.Combine(m_folderPath, Guid.NewGuid().ToString("N") + ".item");
            List<string> lines = new List<string>();
            WriteLines(lines, "", m_itemFile);
            for (int i = 0; i < Attachments.m_list.Count; i++)
            {
                // Attachment i's bytes go to a file named after the item's file plus .att and i,
                // written before its lines so the lines can name it.
                string attachmentFile = m_itemFile + ".att" + i;
                File.WriteAllBytes(attachmentFile, Attachments.m_list[i].m_content);
                Attachments.m_list[i].WriteLines(lines, "Attachment" + i + ".", attachmentFile);
            }
            File.WriteAllLines(m_itemFile, lines);
        }

        /// <summary>
        /// Removes the saved item's file and the files that belong to it.
        /// </summary>
        public void Delete(object p_flags)
        {
            if (m_itemFile == null)
                return;
            // The pattern matches the item's file and every .att file saved beside it.
            foreach (string file in Directory.GetFiles(m_folderPath, Path.GetFileName(m_itemFile) + "*"))
                File.Delete(file);
            // With the name cleared, a later Save writes the item under a new file name.
            m_itemFile = null;
        }
    }
}
