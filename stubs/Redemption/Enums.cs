// Stand-in for the Redemption library: its enums, with the values they have in the Outlook
// object model. The ones the writer only casts numbers to name no values here.

namespace Redemption
{
    public enum rdoItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olDistributionListItem = 7
    }

    public enum rdoDefaultFolders
    {
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13
    }

    public enum rdoRecurrenceType
    {
        olRecursDaily = 0,
        olRecursWeekly = 1,
        olRecursMonthly = 2,
        olRecursMonthNth = 3,
        olRecursYearly = 5,
        olRecursYearNth = 6
    }

    public enum rdoAttachmentType
    {
        olByValue = 1,
        olEmbeddeditem = 5
    }

    public enum rdoFileUnderId { }

    public enum rdoGender { }

    public enum rdoMailingAddress { }

    public enum rdoNoteColor { }

    public enum rdoBusyStatus { }

    public enum rdoMeetingStatus { }

    public enum rdoTaskDelegationState { }
}
