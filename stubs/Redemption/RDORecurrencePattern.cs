// Stand-in for the Redemption library: the recurrence pattern of an appointment.
using System;

namespace Redemption
{
    /// <summary>
    /// How an appointment recurs; written with the appointment it belongs to.
    /// </summary>
    public class RDORecurrencePattern : RDOPropertyBag
    {
        public int DayOfMonth { get => Get<int>(); set => Set(value); }
        public int DayOfWeekMask { get => Get<int>(); set => Set(value); }
        public int Instance { get => Get<int>(); set => Set(value); }
        public int Interval { get => Get<int>(); set => Set(value); }
        public int MonthOfYear { get => Get<int>(); set => Set(value); }
        public bool NoEndDate { get => Get<bool>(); set => Set(value); }
        public int Occurrences { get => Get<int>(); set => Set(value); }
        public DateTime PatternEndDate { get => Get<DateTime>(); set => Set(value); }
        public DateTime PatternStartDate { get => Get<DateTime>(); set => Set(value); }
        public rdoRecurrenceType RecurrenceType { get => Get<rdoRecurrenceType>(); set => Set(value); }
    }
}
