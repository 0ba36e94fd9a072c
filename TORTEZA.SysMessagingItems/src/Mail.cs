/*
 * Holds the values only a mail message carries, added to the members and attachments that every
 * item shares through GenericMessageItem.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A mail message; also the kind any item of no other known type is written as.
    /// </summary>
    public class Mail : GenericMessageItem
    {
        public bool AlternateRecipientAllowed;
        public bool AutoForwarded;
        public string BCC;
        public byte[] ByteArrHtmlBody;
        public string ConversationIndex;
        public string ConversationTopic;
        public bool DownloadPictures;
        /// <summary>
        /// Left unassigned, ExpiryTime and ReceivedDateTime hold default(DateTime), which is
        /// DateTime.MinValue, the value GenericMessageItem treats as a date not set.
        /// </summary>
        public DateTime ExpiryTime;
        public int FlagIcon;
        public string FlagRequest;
        public int FlagStatus;
        public bool HidePaperClip;
        public int InternetCodepage;
        public bool NoAging;
        public bool OriginatorDeliveryReportRequested;
        public bool ReadReceiptRequested;
        public DateTime ReceivedDateTime;
        public string SenderEmailAddress;
        public string SenderEmailType;
        public string SenderName;
        public bool UnRead;
    }
}
