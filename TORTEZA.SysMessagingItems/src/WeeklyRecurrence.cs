namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Every Interval weeks on the days WeekDays lists: ";"-separated day numbers, 0 for Sunday
    /// to 6 for Saturday.
    /// </summary>
    public class WeeklyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool NoEndDate;
        public string WeekDays;
    }
}
