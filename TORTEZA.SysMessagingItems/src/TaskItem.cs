/*
 * Holds one task as public fields over the GenericMessageItem members. Nothing here ties Complete,
 * Status, PercentComplete and DateCompleted together, so each keeps whatever the producer sets.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A task; a recurring one carries its stored recurrence in RecurrenceState.
    /// </summary>
    public class TaskItem : GenericMessageItem
    {
        public int ActualWork;
        public string BCC;
        public string BillingInformation;
        public bool Complete;
        public DateTime DateCompleted;
        public int DelegationState;
        public bool DeleteAfterSubmit;
        /// <summary>
        /// An unset DueDate, StartDate or ReminderTime is DateTime.MinValue, which
        /// GenericMessageItem takes as not set.
        /// </summary>
        public DateTime DueDate;
        public DateTime ExpiryTime;
        public int FlagIcon;
        public string FlagRequest;
        public int FlagStatus;
        public bool HidePaperClip;
        /// <summary>
        /// Unlike AppointmentItem, a task has no Recurrence object. Its recurrence travels only as
        /// the RecurrenceState string.
        /// </summary>
        public bool IsRecurring;
        public int Ordinal;
        public bool OriginatorDeliveryReportRequested;
        public string Owner;
        public int PercentComplete;
        public bool ReadReceiptRequested;
        public DateTime ReceivedTime;
        public string RecurrenceState;
        public bool ReminderSet;
        public DateTime ReminderTime;
        public DateTime StartDate;
        public int Status;
        public bool TeamTask;
        public int TotalWork;
        public bool UnRead;
    }
}
