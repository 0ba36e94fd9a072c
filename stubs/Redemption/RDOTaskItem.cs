// Stand-in for the Redemption library: a task.
using System;

namespace Redemption
{
    /// <summary>
    /// A task.
    /// </summary>
    public class RDOTaskItem : RDOMail
    {
        public int ActualWork { get => Get<int>(); set => Set(value); }
        public bool Complete { get => Get<bool>(); set => Set(value); }
        public DateTime DateCompleted { get => Get<DateTime>(); set => Set(value); }
        public rdoTaskDelegationState DelegationState { get => Get<rdoTaskDelegationState>(); set => Set(value); }
        public DateTime DueDate { get => Get<DateTime>(); set => Set(value); }
        public int Ordinal { get => Get<int>(); set => Set(value); }
        public string Owner { get => Get<string>(); set => Set(value); }
        public int PercentComplete { get => Get<int>(); set => Set(value); }
        public DateTime StartDate { get => Get<DateTime>(); set => Set(value); }
        public int Status { get => Get<int>(); set => Set(value); }
        public bool TeamTask { get => Get<bool>(); set => Set(value); }
        public int TotalWork { get => Get<int>(); set => Set(value); }
    }
}
