namespace TORTEZA.Writer
{
    /// <summary>
    /// The kind of an item reported through the export events.
    /// </summary>
    public enum ItemType
    {
        tMail,
        tAppointment,
        tContact,
        tTask,
        tJournal,
        tDistribution
    }
}
