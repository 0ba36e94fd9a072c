/*
 * Holds one sticky note as public fields over the GenericMessageItem members, with no logic of its
 * own.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A sticky note.
    /// </summary>
    public class NoteItem : GenericMessageItem
    {
        public bool AlternateRecipientAllowed;
        public bool AutoForwarded;
        public int Color;
        public string ConversationIndex;
        public string ConversationTopic;
        public bool DownloadPictures;
        public DateTime ExpiryTime;
        public int FlagIcon;
        public string FlagRequest;
        public int FlagStatus;
        /// <summary>
        /// Height, Left and Top are plain ints set independently. Nothing here checks them against
        /// each other or against zero.
        /// </summary>
        public int Height;
        public bool HidePaperClip;
        public int Left;
        public bool NoAging;
        public bool OriginatorDeliveryReportRequested;
        public bool ReadReceiptRequested;
        public DateTime ReceivedTime;
        public string SenderEmailAddress;
        public string SenderEmailType;
        public string SenderName;
        public string SentOnBehalfOfEmailAddress;
        public string SentOnBehalfOfEmailType;
        public string SentOnBehalfOfName;
        public int Top;
        public bool UnRead;
    }
}
