namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Every Interval days, or every weekday when EveryWeekDay is set.
    /// </summary>
    public class DailyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool NoEndDate;
        public bool EveryWeekDay;
    }
}
