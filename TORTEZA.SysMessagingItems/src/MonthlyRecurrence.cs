namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Every Interval months, on DayOfMonth (RecSubType Day) or on the ";"-separated
    /// "instance.day" pairs of Week_Day.
    /// </summary>
    public class MonthlyRecurrence
    {
        public RecSubType RecSubType;
        public int DayOfMonth;
        public int Interval;
        public int Occurrence;
        public bool NoEndDate;
        public string Week_Day;
    }
}
