namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Every Interval years, in MonthOfYearEnum (RecSubType Day) or on the WeekEnum instance of
    /// WeekDaysEnum.
    /// </summary>
    public class YearlyRecurrence
    {
        public int Interval;
        public int Occurrence;
        public bool NoEndDate;
        public RecSubType RecSubType;
        public Months MonthOfYearEnum;
        public Weeks WeekEnum;
        public WeekDays WeekDaysEnum;
    }
}
