using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Base of every message item: the members all item kinds share, and the attachments.
    /// DateTime.MinValue marks a date that is not set.
    /// </summary>
    public class GenericMessageItem
    {
        public string Body;
        public string CC;
        public string Categories;
        public string Companies;
        public DateTime DeferredDeliveryTime;
        public DateTime FlagDueBy;
        public string HTMLBody;
        public int Importance;
        public string Mileage;
        public string RTFBody;
        public string ReceivedByName;
        public string ReceivedOnBehalfOfName;
        public int Sensitivity;
        public DateTime SentOn;
        public string Subject;
        public string To;
        public List<Attachment> Attachments = new List<Attachment>();
    }
}
