// Stand-in for the Redemption library: an appointment, with its recurrence pattern.
using System;
using System.Collections.Generic;

namespace Redemption
{
    /// <summary>
    /// An appointment, with its recurrence pattern.
    /// </summary>
    public class RDOAppointmentItem : RDOMail
    {
        public bool AllDayEvent { get => Get<bool>(); set => Set(value); }
        public rdoBusyStatus BusyStatus { get => Get<rdoBusyStatus>(); set => Set(value); }
        public DateTime End { get => Get<DateTime>(); set => Set(value); }
        public DateTime EndInEndTimeZone { get => Get<DateTime>(); set => Set(value); }
        public DateTime EndUTC { get => Get<DateTime>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public rdoMeetingStatus MeetingStatus { get => Get<rdoMeetingStatus>(); set => Set(value); }
        public string MeetingWorkspaceURL { get => Get<string>(); set => Set(value); }
        public string OptionalAttendees { get => Get<string>(); set => Set(value); }
        public int ReminderMinutesBeforeStart { get => Get<int>(); set => Set(value); }
        public DateTime ReplyTime { get => Get<DateTime>(); set => Set(value); }
        public string RequiredAttendees { get => Get<string>(); set => Set(value); }
        public string Resources { get => Get<string>(); set => Set(value); }
        public bool ResponseRequested { get => Get<bool>(); set => Set(value); }
        public bool SendAsICal { get => Get<bool>(); set => Set(value); }
        public DateTime Start { get => Get<DateTime>(); set => Set(value); }
        public DateTime StartInStartTimeZone { get => Get<DateTime>(); set => Set(value); }
        public DateTime StartUTC { get => Get<DateTime>(); set => Set(value); }
        /// <summary>
        /// The getter computes whole minutes from End minus Start, and the value given to the
        /// setter is never read back, so setting Duration leaves End unchanged. In Redemption, as
        /// in Outlook, setting Duration moves End.
        /// </summary>
        public int Duration { get => (int)(End - Start).TotalMinutes; set => Set(value); }

        private RDORecurrencePattern m_recurrencePattern;

        /// <summary>
        /// The item's one recurrence pattern, created at the first call.
        /// </summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            if (m_recurrencePattern == null)
                m_recurrencePattern = new RDORecurrencePattern();
            return m_recurrencePattern;
        }

        internal override void WriteLines(List<string> p_lines, string p_prefix, string p_itemFile)
        {
            base.WriteLines(p_lines, p_prefix, p_itemFile);
            if (m_recurrencePattern != null)
                m_recurrencePattern.WriteLines(p_lines, "RecurrencePattern.", p_itemFile);
        }
    }
}
