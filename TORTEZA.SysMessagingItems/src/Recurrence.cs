using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// The recurrence of an appointment: the pattern kind, its range, and the part that
    /// RecurrencePattern names.
    /// </summary>
    public class Recurrence
    {
        public RecType RecurrencePattern;
        public DateTime RecurrenceStartDate;
        public DateTime RecurrenceEndDate;
        public DailyRecurrence DailyRecurrence;
        public WeeklyRecurrence WeeklyRecurrence;
        public MonthlyRecurrence MonthlyRecurrence;
        public YearlyRecurrence YearlyRecurrence;
    }
}
