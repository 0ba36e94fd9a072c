/*
 * A plain data holder with public fields and no logic. Every field starts at false, zero, null or
 * DateTime.MinValue and stays there until a producer sets it. RecurrenceObject carries a
 * structured Recurrence, while RecurrenceState and RecurrenceType are separate raw fields beside
 * it.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A calendar appointment, with its recurrence when IsRecurring is set.
    /// </summary>
    public class AppointmentItem : GenericMessageItem
    {
        public bool AllDayEvent;
        public string BCC;
        public int BusyStatus;
        /// <summary>
        /// Start, End and their UTC and time-zone variants are set independently. Nothing here
        /// derives one from another or keeps them consistent.
        /// </summary>
        public DateTime End;
        public DateTime EndInEndTimeZone;
        public DateTime EndUTC;
        public bool IsRecurring;
        public string Location;
        public int MeetingStatus;
        public string MeetingWorkspaceURL;
        public string OptionalAttendees;
        public DateTime ReceivedTime;
        /// <summary>
        /// Null unless a producer builds one.
        /// </summary>
        public Recurrence RecurrenceObject;
        public string RecurrenceState;
        public int RecurrenceType;
        public int ReminderMinutesBeforeStart;
        public bool ReminderSet;
        public string ReminderSoundFile;
        public DateTime ReminderTime;
        public DateTime ReplyTime;
        public string RequiredAttendees;
        public string Resources;
        public bool ResponseRequested;
        public bool SendAsICal;
        public string SenderEmailAddress;
        public string SenderEmailType;
        public string SenderName;
        public DateTime Start;
        public DateTime StartInStartTimeZone;
        public DateTime StartUTC;
        public bool UnRead;
    }
}
