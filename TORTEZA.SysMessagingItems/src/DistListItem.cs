/*
 * Holds a distribution list as public fields over the GenericMessageItem members, with no
 * behaviour of its own. The members go in Members, while Contacts is a separate plain string.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A distribution list and its members.
    /// </summary>
    public class DistListItem : GenericMessageItem
    {
        public bool AlternateRecipientAllowed;
        public bool AutoForwarded;
        public string BCC;
        public string BillingInformation;
        public int BodyFormat;
        public int CheckSum;
        public string Contacts;
        public string ConversationTopic;
        public string DLName;
        public bool DeleteAfterSubmit;
        public bool DownloadPictures;
        public DateTime ExpiryTime;
        public int FlagIcon;
        public string FlagRequest;
        public int FlagStatus;
        public int Flags;
        public bool HidePaperClip;
        /// <summary>
        /// Starts as an empty list rather than null, so a producer can Add to it at once and a
        /// reader can loop over it without a null check. Adding the same entry twice keeps both.
        /// </summary>
        public List<DistListEntry> Members = new List<DistListEntry>();
        public bool OriginatorDeliveryReportRequested;
        public bool ReadReceiptRequested;
        public DateTime ReceivedTime;
        public string SenderEmailAddress;
        public string SenderEmailType;
        public string SenderName;
        public string SentOnBehalfOfEmailAddress;
        public string SentOnBehalfOfEmailType;
        public string SentOnBehalfOfName;
    }
}
