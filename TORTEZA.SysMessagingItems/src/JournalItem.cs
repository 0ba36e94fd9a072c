/*
 * Holds one journal entry as public fields over the shared GenericMessageItem members, with no
 * logic of its own. Each value stays at its default (false, zero, null or DateTime.MinValue) until
 * a producer sets it.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A journal entry.
    /// </summary>
    public class JournalItem : GenericMessageItem
    {
        public bool AlternateRecipientAllowed;
        public bool AutoForwarded;
        public string BCC;
        public string BillingInformation;
        public string ConversationTopic;
        public bool DeleteAfterSubmit;
        public bool DocPosted;
        public bool DocPrinted;
        public bool DocRouted;
        public bool DocSaved;
        public bool DownloadPictures;
        /// <summary>
        /// Duration, Start and End are stored independently, and nothing here derives one from the
        /// other two.
        /// </summary>
        public int Duration;
        public DateTime End;
        public string EntryID;
        public DateTime ExpiryTime;
        public int FlagIcon;
        public string FlagRequest;
        public int FlagStatus;
        public bool HidePaperClip;
        public bool OriginatorDeliveryReportRequested;
        public bool ReadReceiptRequested;
        public DateTime ReceivedTime;
        public bool RecipientReassignmentProhibited;
        public string SenderEmailAddress;
        public string SenderEmailType;
        public string SenderName;
        public string SentOnBehalfOfEmailAddress;
        public string SentOnBehalfOfEmailType;
        public string SentOnBehalfOfName;
        public DateTime Start;
        /// <summary>
        /// A free-text kind, separate from the ItemType enum that the export events use.
        /// </summary>
        public string Type;
        public bool UnRead;
    }
}
