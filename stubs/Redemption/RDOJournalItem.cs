// Stand-in for the Redemption library: a journal entry.
using System;

namespace Redemption
{
    /// <summary>
    /// A journal entry.
    /// </summary>
    public class RDOJournalItem : RDOMail
    {
        public bool DocPosted { get => Get<bool>(); set => Set(value); }
        public bool DocPrinted { get => Get<bool>(); set => Set(value); }
        public bool DocRouted { get => Get<bool>(); set => Set(value); }
        public bool DocSaved { get => Get<bool>(); set => Set(value); }
        public int Duration { get => Get<int>(); set => Set(value); }
        public DateTime End { get => Get<DateTime>(); set => Set(value); }
        public DateTime Start { get => Get<DateTime>(); set => Set(value); }
        public string Type { get => Get<string>(); set => Set(value); }
    }
}
