// Stand-in for the Redemption library: a sticky note.
using System;

namespace Redemption
{
    /// <summary>
    /// A sticky note.
    /// </summary>
    public class RDONoteItem : RDOMail
    {
        public rdoNoteColor Color { get => Get<rdoNoteColor>(); set => Set(value); }
        public int Height { get => Get<int>(); set => Set(value); }
        public int Left { get => Get<int>(); set => Set(value); }
        public int Top { get => Get<int>(); set => Set(value); }
    }
}
